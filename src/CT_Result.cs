/*
 * Settles a finished level: result builds and shows the results list, and resultSetUnDisplayUI
 * then hides the game UI, works out which missions are newly met, records best time and retry
 * count, and saves mission bits and stars. checkMission must run before setFileData, since
 * setSituation reads completeSituation and setStar reads getStarCount. In tutorials nothing is
 * saved and both record flags are cleared.
 */
using UnityEngine;

public class CT_Result : MonoBehaviour {
	public Controler controler;
	public int coinCount;
	public int getStarCount;
	public bool isFlushCompleteTime;
	public bool isFlushRetryCount;
	public bool isLockNewLevel;
	
	public int[] completeSituation = new int[3];
	public int situation;
	
	public void result(){
		controler.resultUI.createReulstAccoutList();
		displayResultUI();
	}
	
	public void displayResultUI(){
		controler.resultUI.displayUI();
	}
	
	public void resultSetUnDisplayUI(){
		unDisplayUI();
		checkMission();
		checkAchievement();
		setFileData();
	}
	
	public void reset(){
		isLockNewLevel = false;
	}
	
	public void checkMission(){
		if(!GameData.isTeach){
			getStarCount = 0;
			situation =	FileData.smallMapSituation[GameData.bigMapIndex,GameData.smallMapIndex];
			FileData.UnLocklevel(GameData.bigMapIndex,GameData.smallMapIndex);
			// Entries mean 1 met in an earlier run, 2 newly met now (counted as a star), 0 not
			// met; mission 0 counts as met for finishing. Example: saved situation 2 (binary 010)
			// with mission 2 now met gives 2, 1, 2 and getStarCount 2.
			for(int i = 0;i < 3;i++){
				if(((situation >> i) & 1) != 0){
					completeSituation[i] = 1;
				}
				else{
					if(i == 0){
						completeSituation[i] = 2;
						getStarCount++;
					}
					else{
						float missionType = controler.ct_mission.mission[i,0];
						float missionTarget = controler.ct_mission.mission[i,1];
						if(controler.ct_mission.checkMissionComplete(missionType,missionTarget)){
							completeSituation[i] = 2;
							getStarCount++;
						}
						else{
							completeSituation[i] = 0;
						}
					}
				}
			}
		}
	}
	
	public void checkAchievement(){
		if(GameData.isTeach){
			isFlushRetryCount = false;
			isFlushCompleteTime = false;
		}
		else{
			// Each flag copies whether FileData reports storing this run's reach time or retry
			// count for the level.
			if(FileData.setSmallMapLessTime(GameData.bigMapIndex,GameData.smallMapIndex,GamingStorageData.checkPointReachTime)){
				isFlushCompleteTime = true;
			}
			else{
				isFlushCompleteTime = false;
			}
			if(FileData.setSmallMapLessCount(GameData.bigMapIndex,GameData.smallMapIndex,GamingStorageData.retryCount)){
				isFlushRetryCount = true;
			}
			else{
				isFlushRetryCount = false;
			}
		}
	}
	
	public void setFileData(){
		setSituation();
		setStar();
	}
	
	public void setSituation(){
		if(!GameData.isTeach){
			situation = 0;
			// Any nonzero entry sets its bit, so 2, 1, 2 is saved as 7.
			for(int i = 0;i < 3;i++){
				if(completeSituation[i] != 0){
					situation = situation | (1 << i);
				}
			}
			FileData.setSmallMapSituation(GameData.bigMapIndex,GameData.smallMapIndex,situation);
		}
	}
	
	public void setStar(){
		if(!GameData.isTeach){
			FileData.starCount += getStarCount;
			FileData.saveStar();
			for(int i = 0; i < AdjustData.BIG_MAP_COUNT;i++){
				// A big map fires only when this run's stars cross its threshold: with mapLockStar
				// 30, going from 28 to 31 fires, but 31 to 33 does not.
				if(((FileData.starCount - getStarCount) < AdjustData.mapLockStar[i]) && (FileData.starCount >= AdjustData.mapLockStar[i])){
					FileData.lockBigMap(i);
					isLockNewLevel = true;
				}
			}
			for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++){
				// Map 0 calls lockSmallMap for small map 9 at threshold plus 20; the other maps
				// also call it for small map 4 at threshold plus 10.
				if(i == 0){
					if(((FileData.starCount - getStarCount) < (AdjustData.mapLockStar[i] + 20)) && (FileData.starCount >= (AdjustData.mapLockStar[i] + 20))){
						FileData.lockSmallMap(i,9);
						isLockNewLevel = true;
					}
				}
				else{
					if(((FileData.starCount - getStarCount) < (AdjustData.mapLockStar[i] + 10)) && (FileData.starCount >= (AdjustData.mapLockStar[i] + 10))){
						FileData.lockSmallMap(i,4);
						isLockNewLevel = true;
					}
					if(((FileData.starCount - getStarCount) < (AdjustData.mapLockStar[i] + 20)) && (FileData.starCount >= (AdjustData.mapLockStar[i] + 20))){
						FileData.lockSmallMap(i,9);
						isLockNewLevel = true;
					}
				}
			}
		}
	}
	
	public void unDisplayUI(){
		controler.gameUIController.unDisplayUI();
	}
	
}
