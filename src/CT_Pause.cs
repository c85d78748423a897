/*
 * Pauses and resumes the level by switching myState and Time.timeScale together and swapping the
 * game UI for the pause panel. Pausing comes from Escape in Update or from the Android focus and
 * pause callbacks, each only during a ready, running, non-tutorial level; tutorials use skip and
 * skipResume instead. On pause, checkMission turns the saved mission bits of the current small map
 * into completeSituation for the panel.
 */
using UnityEngine;

public class CT_Pause : MonoBehaviour {
	public Controler controler;
	public STATE myState;
	public int situation;
	public bool isInSetting;
	public int[] completeSituation = new int[CT_Mission.MISSION_COUNT];
	
	public void checkMission(){
		// With the small map index out of range, completeSituation keeps its old values. Otherwise
		// bit i of the saved value becomes entry i, so situation 5 (binary 101) gives 1, 0, 1.
		if(GameData.smallMapIndex < AdjustData.SMALL_MAP_COUNT){
			situation = FileData.smallMapSituation[GameData.bigMapIndex,GameData.smallMapIndex];
			for(int i = 0;i < CT_Mission.MISSION_COUNT;i++){
				if(((situation >> i) & 1) != 0){
					completeSituation[i] = 1;
				}
				else{
					completeSituation[i] = 0;
				}
			}
		}
	}
	
	public void OnApplicationFocus(bool flag){
		if(Application.platform == RuntimePlatform.Android){
			// Both Android callbacks use the same guard, so whichever arrives first pauses and the
			// second is ignored because myState is no longer resume.
			if((!controler.gameUIController.isTeach)&&(!GameData.isFail)&&(!GameData.isOver)&&(controler.ct_game.isGetReady)&&(myState == STATE.resume)&&(checkCanPause())){
				pause();
			}
		}
	}
	
	public void OnApplicationPause(bool flag){
		if(Application.platform == RuntimePlatform.Android){
			if((!controler.gameUIController.isTeach)&&(!GameData.isFail)&&(!GameData.isOver)&&(controler.ct_game.isGetReady)&&(myState == STATE.resume)&&(checkCanPause())){
				pause();
			}
		}
	}
	
	public bool checkCanPause(){
		if(GameData.isTeach){
			return false;
		}
		else{
			return true;
		}
	}
	
	void Start () {
		myState = STATE.resume;
	}
	
	void Update(){
		if((GameData.isOver == false)&&(GameData.isFail == false)){
			// Escape toggles: while paused with no settings panel open it resumes; during play it
			// shows an ad and pauses.
			if((myState == STATE.pause)&&(isInSetting == false)){					
				if(Input.GetKeyDown(KeyCode.Escape)){
					if(!GameData.isTeach){
						resume();
					}
				}
			}
			else if((myState == STATE.resume)&&(controler.gameUIController.isTeach == false)&&(Input.GetKeyDown(KeyCode.Escape))&&(controler.ct_game.isGetReady)&&(checkCanPause())){
				Debug.Log("pause");
				RiseSdk.Instance.ShowAd("custom");
				HomeKey.handAd = true;
				pause();
			}
		}
	}
	
	
	
	
	
	public enum STATE{
		resume,
		pause
	}
	
	
	public void pause(){
		// Order matters: sound stops and the game UI hides, missions are refreshed, time freezes,
		// and only then is the panel shown with the fresh completeSituation.
		if((!GameData.isTeach)&&(myState == STATE.resume)){
			controler.myAudio.stopAllSound();
			pauseUnDisplayUI();
			checkMission();
			setState();
			pauseDisplayUI();
		}
	}
	public void resume(){
		if(myState == STATE.pause){
			controler.myAudio.resume();
			controler.myAudio.motorState = Audio.MOTOR_STATE.WAIT;
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOT_ACC);
			resumeUnDisplayUI();
			resumeState();
			// resumeState runs first because Invoke follows scaled time; with timeScale still 0
			// the game UI would not come back.
			Invoke("resumeDisplayUI",0.15f);
		}
	}
	
	public void skip(){
		// Tutorial-only pause. It hides the game UI and, instead of the pause panel, asks whether
		// to skip (SkipNo / SkipYes); skipResume undoes it.
		if((GameData.isTeach)&&(myState == STATE.resume)){
			controler.myAudio.stopAllSound();
			pauseUnDisplayUI();
			setState();
			controler.pauseDisplayUI.skipObj.SetActive(true);
		}
	}
	
	public void skipResume(){
		if(myState == STATE.pause){
			controler.myAudio.resume();
			controler.myAudio.motorState = Audio.MOTOR_STATE.WAIT;
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_NOT_ACC);
			resumeState();
			controler.gameUIController.diplayUI();
		}
	}
	

	
	public void setState(){
		myState = STATE.pause;
		// Time.timeScale 0 freezes scaled time, but Update still runs, which is how Escape can
		// resume.
		Time.timeScale = 0f;
	}
	public void resumeState(){
		myState = STATE.resume;
		Time.timeScale = 1f;
	}
	
	public void resumeDisplayUI(){
		controler.gameUIController.diplayUI();
	}
	
	public void pauseDisplayUI(){
		controler.pauseDisplayUI.displayUI(false);
	}
	
	public void resumeUnDisplayUI(){
		controler.pauseDisplayUI.unDisplayUI(false);
	}
	
	public void pauseUnDisplayUI(){
		controler.gameUIController.unDisplayUI();
	}
}
