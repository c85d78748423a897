/*
 * Drives the level selection screen. baseLevelDisplay creates one unit per small map under its big
 * map's parent, fills in stars, best time, retry count and number from FileData, then spaces the
 * parents 800 units apart around the chosen big map. displayLevel shows the screen with delayed
 * animations and keeps list input off until notifyListCanUse; baseListDisplay updates caption and
 * arrows for index; unDisplayLevel hides the screen and, depending on desert, animates the right
 * panel away or moves it off screen.
 */
using UnityEngine;

public class ChooseLevelDisplay : MonoBehaviour {
	public UILabel smallMapText;
	public UnityEngine.GameObject leftPic;
	public UnityEngine.GameObject rightPic;
	public ChooseLevelList chooseLevelList;
	public UnityEngine.GameObject[] parent = new GameObject[AdjustData.BIG_MAP_COUNT];
	public UnityEngine.GameObject[,] smallLevel = new GameObject[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	public UISprite[] downListIndex = new UISprite[AdjustData.BIG_MAP_COUNT];
	public SmallLevelUnit[,] smallLevelUnit = new SmallLevelUnit[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	public LoadingUI loadingUi;
	public MainUI mainUI;
	public UnityEngine.GameObject right;
	public UnityEngine.GameObject up;
	public UnityEngine.GameObject down;
	public UnityEngine.GameObject listBackground;
	public Camera myUiCamera;
	public int index;
	public int desert;
	public bool isDisplay;
	
	/// <summary>
	/// startPosition, diffX, diffY and textDiffPosition lay out units in setUnitPosition's grid of
	/// five columns.
	/// </summary>
	private Vector3 startPosition = new Vector3(0.1275f,0.74f,10);
	private float diffX = 0.1875f;
	private float diffY = 0.225f;
	private Vector3 textDiffPosition = new Vector3(0.49825f,0.4999166f,0);
	
	public UnityEngine.GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	public void displayLevel(){
		gameObject.SetActive(true);
		
		lockMapSend();
		
		getCommonUI();
		
		
		
		right.SetActive(true);
		up.SetActive(true);
		down.SetActive(true);
		init();
		listBackground.SetActive(true);
		
		// up and down are pushed 0.5 outward before their appear animations start 0.1 s later.
		up.transform.position += new Vector3(0,0.5f,0);
		down.transform.position -= new Vector3(0,0.5f,0);
		
		Invoke("animationDisplay",0.1f);
		
		right.GetComponent<PauseButtonAnimation>().playAniamtion("RightAppear");
		right.GetComponent<PauseButtonAnimation>().chooseLevelAnimation(this);
		
		// List input stays off and other big maps' parents stay hidden until notifyListCanUse at
		// 0.2 s; isDisplay becomes true at 0.5 s.
		GameData.isListUse = false;
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i ++){
			if(i != chooseLevelList.bigLevelIndex){
				parent[i].SetActive(false);
			}
		}
		Invoke("notifyListCanUse",0.2f);
		Invoke("setDisplayTrue",0.5f);
	}
	public void notifyListCanUse(){
		GameData.isListUse = true;
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i ++){
			if(i != chooseLevelList.bigLevelIndex){
				parent[i].SetActive(true);
			}
		}
	}
	public void setDisplayTrue(){
		isDisplay = true;
		chooseLevelList.resetButtonRect();
	}

	public void animationDisplay(){
		up.animation.Play("UpAppear");
		down.animation.Play("DownAppear");
	}
	
	public void unDisplayLevel(){
		gameObject.SetActive(false);
		GameData.isListUse = false;
		// desert 0 is a plain close: index is clamped to the highest big map from FileData, and
		// right is moved off screen and deactivated two 60 fps frames later; toTask sets desert 1
		// to play the disappear animation instead.
		if(desert == 0){
			if(index > FileData.getBigMapMax()){
				index = FileData.getBigMapMax();
				chooseLevelList.reset(index);
			}
			right.transform.position = new Vector3(-2,1f,0f);
			Invoke("unDisplayRightBeauceseOfUpdate" , 2.0f / 60.0f);
		}
		else{
			right.GetComponent<PauseButtonAnimation>().playAniamtion("RightDisappear");
			right.GetComponent<PauseButtonAnimation>().chooseLevelAnimation(this);
		}
		up.SetActive(false);
		down.SetActive(false);
		listBackground.SetActive(false);
		isDisplay = false;
	}
	
	void unDisplayRightBeauceseOfUpdate(){	
		right.SetActive(false);
	}
	
	public void baseLevelDisplay(){
		myUiCamera.aspect = 5.0f / 3.0f;
		GameObject temp = Func.resourceLoad("GUI/ChooseLevel/SmallMap");
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++){
			for(int j = 0;j < AdjustData.SMALL_MAP_COUNT;j++){
				if(checkIsLevelIsOk(i,j)){
					// Units are created once and reused on later calls; only their contents are
					// refreshed.
					if(smallLevel[i,j] == null){
						smallLevel[i,j] = GameObject.Instantiate(temp) as GameObject;
						smallLevelUnit[i,j] = smallLevel[i,j].GetComponent<SmallLevelUnit>();
						smallLevel[i,j].name = "smallLevel_" + i + "_" + j;
						smallLevel[i,j].transform.parent = parent[i].transform;
					}
					
					
					
					// Bit j of smallMapPassed[i] marks small map j of big map i as passed.
					// Unpassed levels have their stars hidden; passed ones show them again.
					if((FileData.smallMapPassed[i] & (1 << j)) != 0){
						// starCount counts the low three mission bits, and the stars from
						// starCount onward get sprite 30002.
						int starCount = getStarCount(FileData.smallMapSituation[i,j]);
						if(starCount == 3){
							smallLevelUnit[i,j].background.normalSprite = "30003";
							smallLevelUnit[i,j].time.color = Color.yellow;
							smallLevelUnit[i,j].dieCount.color = Color.yellow;
						}
						else{
							smallLevelUnit[i,j].background.normalSprite = "30003";
							smallLevelUnit[i,j].number.color = Color.blue;
						}
						for(int k = 0;k < 3;k ++){
							smallLevelUnit[i,j].star[k].gameObject.SetActive(true);
						}
						for(int k = starCount;k < 3;k++){
							smallLevelUnit[i,j].star[k].spriteName = "30002";
						}
					}
					else{
						smallLevelUnit[i,j].background.normalSprite = "30003";
						smallLevelUnit[i,j].number.color = Color.blue;
						for(int k = 0;k < 3;k ++){
							smallLevelUnit[i,j].star[k].gameObject.SetActive(false);
						}
					}
					
					
					// -1 means no recorded time and shows --:--.
					if(FileData.smallMapLessTime[i,j] == -1){
						smallLevelUnit[i,j].time.text = "--:--";
					}
					else{
						float tempTime = FileData.smallMapLessTime[i,j];
						// The time is cut to whole seconds and zero padded, so 125.7 becomes 2 min
						// 5 s and shows 02:05.
						int tempMinute = (int)tempTime / 60;
						int tempSecond = (int)tempTime % 60;
						
						string timeText = string.Empty;
						
						if(tempMinute >= 10 && tempSecond >= 10){
							timeText = tempMinute + ":" + tempSecond;
						}
						else if(tempMinute >= 10 && tempSecond < 10){
							timeText = tempMinute + ":0" + tempSecond;
						}
						else if(tempMinute < 10 && tempSecond >= 10){
							timeText = "0" + tempMinute + ":" + tempSecond;
						}
						else{
							timeText = "0" + tempMinute + ":0" + tempSecond;
						}
						smallLevelUnit[i,j].time.text = timeText;
					}
					
					// -1 likewise means no recorded count.
					if(FileData.smallMapLessCount[i,j] == -1){
						smallLevelUnit[i,j].dieCount.text = "--";
					}
					else{
						smallLevelUnit[i,j].dieCount.text = string.Empty + FileData.smallMapLessCount[i,j];
					}
					// Big map 0's first nine levels show 01 to 09; any other shows j + 1 + i ×
					// SMALL_MAP_COUNT, so big map 1, small map 0 shows SMALL_MAP_COUNT + 1.
					if(j < 9 && i == 0){
						smallLevelUnit[i,j].number.text = "0" + (j + 1);
					}
					else{
						smallLevelUnit[i,j].number.text = string.Empty + (j + 1 + i * AdjustData.SMALL_MAP_COUNT);
					}
				}
				// chooseLevelList.init runs once, on the last pair, after every unit exists.
				if((i == AdjustData.BIG_MAP_COUNT - 1)&&(j == AdjustData.SMALL_MAP_COUNT - 1)){
					chooseLevelList.init();
				}
			}
		}
		// index is the big map just played, otherwise the highest big map FileData gives.
		if(GameData.isPlay == true){
			index = GameData.bigMapIndex;
		}
		else{
			index = FileData.getBigMapMax();
		}
		chooseLevelList.reset(index);
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++){
			// Each parent sits at (i − index) × 800 along x, so with index 1 map 0 is at −800, map
			// 1 at 0 and map 2 at 800; all start hidden.
			parent[i].transform.localPosition = new Vector3(i - index,0,0) * 800;
			parent[i].SetActive(false);
		}
		right.transform.position = new Vector3(-2,1f,0f);
		reflectFollow();
	}
	
	public void reflectFollow(){
	}
	
	public void getCommonUI(){
		// The common click panel is built once, parented under up and left inactive; every call
		// then runs display on it.
		if(commonClickObj == null){
			commonClickObj = GameObject.Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
			commonClickObj.transform.position = new Vector3(0,0.08f,0);
			commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent = up.transform;
			commonClickUI.init();
			commonClickUI.setSign(UiSign.COMMON_UI_LEVEL);
			commonClickUI.chooseLevelDisplay = this;
			commonClickObj.SetActive(false);
		}
		commonClickUI.display();
	}
	
	public void setUnitPosition(GameObject obj,int i,int j){
		// j % 5 picks the column and j / 5 the row: j = 7 gives column 2, row 1, an offset of
		// (0.375, −0.225, 0) from startPosition, shifted by the unit's local position minus
		// textDiffPosition.
		obj.transform.position = startPosition + new Vector3((j % 5) * diffX , - (j / 5) * diffY , 0) + obj.transform.localPosition - textDiffPosition;
	}
	
	public int getStarCount(int i){
		// Counts only bits 0 to 2: 5 (binary 101) gives 2, and higher bits are ignored.
		int starCount = 0;
		for(int k = 0;k < 3;k++){
			if(((i >> k) & 1) != 0){
				starCount++;
			}
		}
		return starCount;
	}
	
	public bool checkIsLevelIsOk(int bigMap,int smallMap){
		return true;
	}
	
	void Start(){
		getCommonUI();
	}
	
	public void init(){
		baseListDisplay();
	}
	
	public void baseListDisplay(){
		baseListDisplay(index);
	}
	
	/// <summary>
	/// The parameter shadows the field, so the field is set before the caption and arrows read it.
	/// </summary>
	public void baseListDisplay(int index){
		this.index = index;
		downListTextDisplay();
		downListIndexDisplay();
	}
	
	public void downListTextDisplay(){
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++){
			if(i == index){
				// Playable maps show stars summed over their small maps against 45; locked ones
				// show the stars needed from mapLockStar.
				if(FileData.checkBigMapCanPlay(i)){
					int starCount = 0;
					for(int j = 0;j < AdjustData.SMALL_MAP_COUNT;j++){
						starCount += getStarCount(FileData.smallMapSituation[i,j]);
					}
					smallMapText.text = AdjustData.smallMapDestribe[i] + "(" + starCount + "/" + "45" + ")";
				}
				else{
					smallMapText.text = AdjustData.smallMapDestribe[i] + "(" + AdjustData.mapLockStar[i] + " star to unlock)";
				}
			}
		}
	}
	
	public void downListIndexDisplay(){
		for(int i = 0;i < AdjustData.BIG_MAP_COUNT;i++){
			if(i != index){
				downListIndex[i].spriteName = "60008";
			}
			else{
				downListIndex[i].spriteName = "60008";
			}
		}
		// The first map hides the right arrow and the last hides the left; the other one is shown.
		if(index == 0){
			rightPic.SetActive(false);
			leftPic.SetActive(true);
		}
		else if(index == AdjustData.BIG_MAP_COUNT - 1){
			leftPic.SetActive(false);
			rightPic.SetActive(true);
		}
		else{
			rightPic.SetActive(true);
			leftPic.SetActive(true);
		}
	}
	
	public void toTask(){
		// desert 1 makes unDisplayLevel play right's disappear animation before loading starts.
		desert = 1;
		unDisplayLevel();
		loadingUi.displyLoading(0);
	}
	
	public void lockMapSend(){
		// Finds the highest playable big map from 3 down, then its highest passed small map bit
		// from 14 down, and reports bigMap × SMALL_MAP_COUNT + small + 1; for big map 1 with bit 4
		// highest that is SMALL_MAP_COUNT + 5, and with nothing found both indexes stay 0.
		int bigMapIndex = 0;
		for(int i=3;i>=0;i--){
			if(FileData.checkBigMapCanPlay(i)){
				bigMapIndex = i;
				break;
			}
		}
		int smallMapIndex = 0;
		for(int i=14;i>=0;i--){
			if((FileData.smallMapPassed[bigMapIndex] & (1 << i)) != 0){
				smallMapIndex = i;
				break;
			}
		}
		Platform.lockMapFlurrySend("lockMap : "+(bigMapIndex*AdjustData.SMALL_MAP_COUNT+(smallMapIndex+1)));
	}
}
