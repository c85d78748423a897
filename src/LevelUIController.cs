/*
 * Shows the big maps as horizontal pages, each holding a grid of small level units, and lets the
 * player page between them with the arrow buttons or by dragging. NGUIDragCtrl moves listParent
 * during a drag and calls setRightPosition on release, which picks a target page;
 * resumeRightPosition records the slide, and Update eases listParent toward it using a table
 * sampled from a curve. While a slide runs, isCanTouch is false, which blocks buttons and Escape
 * until the slide has settled. Clicking a small level goes through parseLevel, which either stores
 * the choice in GameData and opens the garage or shows an unlock tip.
 */
using UnityEngine;

public class LevelUIController : FadeInOrOut{
	
	public GarageUIController garageUI;
	public MainUIController mainUI;
	
	public GameObject right;
	/// <summary>
	/// One container per big map; CreateSmallLevel places container i at x = i*screenWidth, so page
	/// i shows when listParent sits at -i*screenWidth.
	/// </summary>
	public GameObject[] parent = new GameObject[AdjustData.BIG_MAP_COUNT];
	public GameObject up;
	public GameObject down;
	public UISprite[] downListIndex = new UISprite[AdjustData.BIG_MAP_COUNT];
	public int index;

	public GameObject leftBtn;
	public GameObject rightBtn;
	public UILabel smallMapText;
	public UILabel tipsText;

	public Curve myCurve;
	/// <summary>
	/// 61 samples of the curve at t = 0, 1/60, …, 1, so Update can index by elapsed fraction times
	/// 60 instead of evaluating the curve each frame.
	/// </summary>
	public float[] myCurveSpeedMessage = new float[61];
	public GameObject listParent;
	/// <summary>
	/// Rest x of listParent on the current page; setRightPosition measures drag distance from it.
	/// </summary>
	private float parentStartPosition;
	public int bigLevelIndex;
	public int desert;
	
	public bool isDisplay;
	public bool isCanTouch = true;
	public bool isListMove;
	
	public bool isResumeStart;
	private float resumeStartTime;
	private float resumeLastTime; 
	private float resumeLength;
	private float resumeStartX;
	private float resumeEndX;
	private float resumeSpeed = 2.0f;
	
	public static LevelUIController instance;
	private float screenWidth = 960;
	
	
	
	// Use this for initialization
	void Awake () {
		RiseSdk.Instance.ShowBanner(3);
	}
	
	void Start () {
		instance = this;
		setCommonUI();
		CreateSmallLevel();
		// The table must be filled before Update samples it during a slide.
		for(int i = 0;i < 61;i++){
			myCurveSpeedMessage[i] = myCurve.chooseLevelCurve.Evaluate((float)i/60);
		}
	}
	
	/// <summary>
	/// If input is locked after a drag moved the list and no slide is under way, the list is
	/// snapped to a page; any other locked state is simply unlocked.
	/// </summary>
	public void commonLeaveButton(){
		if(!isCanTouch && !isResumeStart && isListMove){
			setRightPosition();
		}
		else if(!isCanTouch){
			isCanTouch = true;
		}
	}	
	
	public void LevelUIBtnOnClick(GameObject obj){
		
		// Clicks are ignored while hidden or while a slide has input locked.
		if(!isDisplay || !isCanTouch){
			return;
		}
		
		switch(obj.name){
		case "arrowRight":
			// At the last page the method returns before the button sound plays.
			if(bigLevelIndex < AdjustData.BIG_MAP_COUNT-1){
				isCanTouch = false;
				bigLevelIndex++;
				
				// A negative length moves the list left to reveal the next page, e.g. from -960 to
				// -1920.
				resumeRightPosition(-screenWidth);
			}
			else{
				return;
			}
			break;
			
		case "arrowLeft":
			if(bigLevelIndex > 0){
				isCanTouch = false;
				bigLevelIndex--;
				
				resumeRightPosition(screenWidth);
			}
			else{
				return;
			}
			break;
		
		case"Exit":
			this.desert=0;
			unDisplayLevel();
			mainUI.displayMain();
			break;
		}
		// Reached for Exit, for a successful arrow step and for any unmatched name.
		mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
	}
	
	public void parseLevel(int bIndex, int sIndex){
		
		// The map is taken from the page on show, bigLevelIndex.
		int bigLevel = bigLevelIndex;
		int smallLevel = sIndex;
		
		if(FileData.checkSmallMapCanPlay(bigLevel,smallLevel)){
			GameData.bigMapIndex = bigLevel;
			GameData.smallMapIndex = smallLevel;
			this.desert = 1;
			unDisplayLevel();
			garageUI.displayGarage(1);
		}
		else if(FileData.checkBigMapCanPlay(bigLevel)){
			int t = 0;
			// Small levels 5 to 9 need the map's lock count plus 10 stars; any other index, 0 to 4
			// included, adds 20. E.g. lock 30, level 7 → 40; level 12 → 50.
			if(smallLevel > 4 && smallLevel <= 9){t = 10;}
			else {t = 20;}
			// The "left" figure is need minus FileData.starCount, e.g. 40 − 33 = 7.
			displayTips("Collect " + (AdjustData.mapLockStar[bigLevel] + t) + " stars to unlock. (" + (AdjustData.mapLockStar[bigLevel] + t - FileData.starCount) + " left)");
		}
		else{
			displayTips("Collect "+ AdjustData.mapLockStar[bigLevel] + " stars to unlock. (" + ( AdjustData.mapLockStar[bigLevel] - FileData.starCount) + " left)");
		}
	}
	
	//初始或者当进入这个界面时，控制使正确的地图显示
	public void reset(int index){
		isListMove = false;
		isCanTouch = true;
		isResumeStart = false;
		
		bigLevelIndex = index;
		// Index 0 starts one page to the right, so the slide started by setDisplayTrue lands it at
		// 0; other indices start on their page and stay there.
		float startPosition = - index*screenWidth;
		if (index == 0) {
			startPosition = screenWidth;
		}
		listParent.transform.localPosition = new Vector3(startPosition,0,0);
		parentStartPosition = listParent.transform.localPosition.x;
	}
	
	//开始移动
	public void resumeRightPosition(float length){
		isCanTouch = false;
		isResumeStart = true;
		resumeStartTime = Time.time;
		resumeLength = length;
		resumeStartX = listParent.transform.localPosition.x;
		resumeEndX = resumeStartX + resumeLength;
		// Duration is one page per 1/resumeSpeed seconds: 960 units → 0.5 s, 480 → 0.25 s.
		resumeLastTime = Mathf.Abs(resumeLength/screenWidth/resumeSpeed);
	}	
	
	//恢复到整数位置
	public void setRightPosition(){
		if(listParent.transform.localPosition.x >= parentStartPosition){
			// Dragged right over 160 units goes back a map; at the first map the list slides back
			// onto its page.
			if((listParent.transform.localPosition.x- parentStartPosition) > 160){
				if(bigLevelIndex != 0){
					bigLevelIndex--;
					// Length is chosen so the slide ends one page right of parentStartPosition,
					// e.g. start -1920, now -1700: length 740, end -960.
					resumeRightPosition(parentStartPosition + screenWidth - listParent.transform.localPosition.x);
				}else{
					resumeRightPosition(parentStartPosition - listParent.transform.localPosition.x);
				}
			}else{
				resumeRightPosition(parentStartPosition - listParent.transform.localPosition.x);
			}
		}
		else{
			// Dragged left over 160 units goes forward a map; at the last map it slides back.
			if((parentStartPosition - listParent.transform.localPosition.x) > 160){
				if(bigLevelIndex != AdjustData.BIG_MAP_COUNT - 1){
					bigLevelIndex++;
					// E.g. start -960, now -1200: length = -960 − 960 + 1200 = -720, ending at
					// -1920.
					resumeRightPosition(parentStartPosition - screenWidth - listParent.transform.localPosition.x);
				}else{
					resumeRightPosition(parentStartPosition - listParent.transform.localPosition.x);
				}
			}else{
				// Under 160 units the list slides back by its offset to its own page.
				resumeRightPosition(parentStartPosition - listParent.transform.localPosition.x);				
			}
		}
	}
	
	public void displayTips(string str){
		tipsText.text = str;
		tipsText.gameObject.SetActive(true);
		tipsUndisplay();
	}
	
	public void tipsUndisplay(){
		Invoke("unDisplayTips", 1.6f);
	}
	
	public void unDisplayTips(){
		tipsText.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Escape leaves only while shown, not sliding, and with no purchase flow open.
		if(isDisplay && isCanTouch){
			if(!CommonClickUI.instance.isPurchase && Input.GetKeyDown(KeyCode.Escape)){
				this.desert=0;
				unDisplayLevel();
				mainUI.displayMain();
			}
		}
		if(isResumeStart){
			// A slide has three phases: easing until resumeLastTime, then 0.25 s held exactly on
			// the page, then unlocking input.
			if(Time.time - resumeStartTime >= resumeLastTime + 0.25f){
				isResumeStart = false;
				isListMove = false;
				isCanTouch = true;
			}
			else if(Time.time - resumeStartTime >= resumeLastTime){
				// Snapping also resets parentStartPosition, so the next drag is measured from the
				// new page.
				listParent.transform.localPosition = new Vector3(-bigLevelIndex * screenWidth, listParent.transform.localPosition.y,listParent.transform.localPosition.z);
				parentStartPosition = listParent.transform.localPosition.x;
				baseListDisplay(bigLevelIndex);
			}
			else{
				// Here elapsed < resumeLastTime, so the index stays 0 to 59; e.g. duration 0.5 s,
				// elapsed 0.25 s → index 30.
				listParent.transform.localPosition = new Vector3(resumeStartX + (resumeEndX - resumeStartX) * myCurveSpeedMessage[(int)((Time.time - resumeStartTime)/resumeLastTime*60)], listParent.transform.localPosition.y,listParent.transform.localPosition.z);
			}
		}
	}
	
	public void CreateSmallLevel(){
		GameObject loadResource = Func.resourceLoad("GUI/ChooseLevel/SmallMap");
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++ ){
			for(int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++){
				GameObject temp = MonoBehaviour.Instantiate(loadResource) as GameObject;
				SmallLevelUnit levelUnit = temp.GetComponent<SmallLevelUnit>();
				temp.name = "smallLevel_" + i + "_" + j;
				temp.transform.parent = parent[i].transform;
				temp.transform.localScale = Vector3.one;
				// Five columns 150 apart from x = -300, rows 110 apart from y = 110; e.g. j = 7 →
				// column 2, row 1 → (0, 0).
				temp.transform.localPosition = new Vector3(-300 + j%5 * 150 , 110 - j/5*110, 0);
				levelUnit.LevelUI = this;
				// Bit j of smallMapPassed[i] marks small level j passed; unset means locked.
				if((FileData.smallMapPassed[i] & 1<<j) == 0){
					levelUnit.SetLockedUI();
				}else{
					levelUnit.SetUnLockedUI(getStarCount(FileData.smallMapSituation[i,j]));
				}
				// Numbers run on across maps, e.g. i = 1, j = 0 gives SMALL_MAP_COUNT + 1.
				levelUnit.SetNumberText(j + 1 + i*AdjustData.SMALL_MAP_COUNT);
				levelUnit.SetTimeText(FileData.smallMapLessTime[i,j]);
				levelUnit.SetDieCountText(FileData.smallMapLessCount[i,j]);
				levelUnit.smallMapIndex = j;
				levelUnit.bigMapIndex = i;
			}
		}
		
		// Opens on the last played map once GameData.isPlay is set, otherwise on the highest
		// unlocked map.
		if(GameData.isPlay){
			index = GameData.bigMapIndex;
		}
		else{
			index = FileData.getBigMapMax();
		}
		reset(index);
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++ ){
			parent[i].transform.localPosition = new Vector3(i*screenWidth, 0,0);
		}
	}
	
	// 显示正确的东西.
	public void baseListDisplay(int index){
		this.index = index;
		for(int i = 0; i<AdjustData.BIG_MAP_COUNT; i++){
			if(i == this.index){
				if(FileData.checkBigMapCanPlay(i)){
					int smallMap = 0;
					for (int t = 0; t < AdjustData.SMALL_MAP_COUNT; t++){
						smallMap += getStarCount(FileData.smallMapSituation[i,t]);
					}
					smallMapText.text = AdjustData.smallMapDestribe[i];
				}
				else{
					smallMapText.text = AdjustData.smallMapDestribe[i];
				}
			}
		}
		//设置下面的小指示
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++){
			if(i != this.index){
				downListIndex[i].spriteName = "40010";
			}
			else{
				downListIndex[i].spriteName = "40009";
			}
		}
		
		// Only the right arrow shows on the first page and only the left on the last.
		if(this.index == 0){
			leftBtn.SetActive(false);
			rightBtn.SetActive(true);
		}
		else if(this.index == AdjustData.BIG_MAP_COUNT - 1){
			leftBtn.SetActive(true);
			rightBtn.SetActive(false);
		}
		else{
			rightBtn.SetActive(true);
			leftBtn.SetActive(true);
		}
		
	}
	
	public void unDisplayLevel(){
		this.gameObject.SetActive(false);
		isDisplay = false;
		GameData.isListUse = false;
		// Leaving with desert 0 while index is past the highest unlocked map resets the list to
		// that map.
		if(this.desert==0 && index > FileData.getBigMapMax()){//解决有可能关卡不是解锁的关卡
			index=FileData.getBigMapMax();
			reset(index);
		}
	}
	
	public void displayLevel(){
		this.gameObject.SetActive(true);
		lockMapSend();
		setCommonUI();
		baseListDisplay(index);
		// isListUse stays false through the fade; setDisplayTrue, invoked after GetFadeTime, sets
		// it and starts the slide.
		GameData.isListUse = false;
		FadeIn();
		Invoke("setDisplayTrue", GetFadeTime());
	}
	
	public void setDisplayTrue(){
		GameData.isListUse = true;
		isDisplay = true;
		// Slides from where the list stands onto the target page.
		resumeRightPosition(-bigLevelIndex*screenWidth - listParent.transform.localPosition.x);
	}
	
	public void setCommonUI(){
		GameObject temp = null;
		// The one shared bar is reused when present and moved under up.
		if(CommonClickUI.instance != null){
			temp = CommonClickUI.instance.gameObject;
			CommonClickUI.instance.display();
		}
		else{
			temp = MonoBehaviour.Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
		}
		temp.transform.parent = up.transform;
		temp.transform.localPosition = new Vector3(0, 24,0);
		temp.transform.localScale = Vector3.one;
	}
	
	public void lockMapSend(){
		int nowMap = 0;
		for(int i = 3; i >= 0; i--){
			if(FileData.checkBigMapCanPlay(i)){
				nowMap = i;
				break;
			}
		}
		int nowSmallMap = 0;
		for(int i = 14; i >= 0; i--){
			if((FileData.smallMapPassed[nowMap] & 1<<i) != 0){
				nowSmallMap = i;
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Counts the set bits among the low three of a small level's record, e.g. 0b101 → 2; higher
	/// bits are ignored.
	/// </summary>
	public int getStarCount(int i){
		int result = 0;
		for(int j = 0; j<3; j++){
			if((i & 1<<j) != 0){
				result ++;
			}
		}
		return result;
		
	}
}
