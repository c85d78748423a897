/*
 * Runs the main menu: Awake sets the static instance, starts the SDK and platform, and mainiInit
 * loads saved data and routes to the main menu, garage, level list or carnival according to
 * GameData flags. MenuState records which panel is open, and Update uses it so Escape exits only
 * from the main state. The shared CommonClickUI bar is created once and moved under up. Buttons
 * dispatch on the clicked object's name.
 */
using UnityEngine;

public class MainUIController : FadeInOrOut {

	public MenuState state;
	public LevelUIController levelUI;
	public GarageUIController garageDisplayUi;
	public SettingClickUI settingClickUI;
	public CarnivalUIController CarnivalUI;
	public BoundsUI boundsUi;
	public ExitUI exitUi;
	public Audio myAudio;

	/// <summary>
	/// Coins added by each watchViedoAddCoins call.
	/// </summary>
	public int qian = 1000;
	
	public GameObject tipsObj;
	public UIWidget TutorialBtn;
	public GameObject up;
	public GameObject down;
	public GameObject left;
	public GameObject right;
	public GameObject garageNew;
	public UILabel liftTime;
	public GameObject SettingBtn;
	public GameObject combineObj;
	public Camera chekuCamera;
	/// <summary>
	/// Climbs by one per frame while isCanCount and stops at 30.
	/// </summary>
	private int count;
	private bool isCanCount;
	public bool canGetLift;

	public GameObject playBtnandsetBtnandexit;
	[System.NonSerialized] public CommonClickUI commonClickUI;

	public static MainUIController instance;

	public enum MenuState{
		main,
		setting,
		bounds,
		carnival,
		exit,
		other,
		tips
	}
	
	void Awake () {
		instance = this;
		RiseSdk.Instance.Init();
		Platform.platFormInit();
		mainiInit();
	}
	
	void Start () {
		this.playBtnandsetBtnandexit.gameObject.SetActive(true);
	}
	
	public void mainiInit(){
		FileData.init ();
		isCanCount = true;
		count = 0;
		Tips.getTipsIndex();
		canGetLift = CarnivalUI.checkLimit();
		// A missing key reads as 1, so the tips show on first launch only.
		if(PlayerPrefs.GetInt("isFirstGame",1) == 1){
			PlayerPrefs.SetInt("isFirstGame", 0);
			displayTips();
		}
		
		// The bar is made and set up here, whichever screen opens first; the screens then move it under their own top.
		this.setCommonUI();
		// && binds tighter than ||, so isTeach alone forces the main menu, e.g. isToGarage and
		// isTeach both true → displayMain.
		if(!GameData.isToGarage && !GameData.isToLevel && !GameData.isToLimit || GameData.isTeach){
			displayMain();
		}
		else if(GameData.isToGarage){
			this.unDisplayMain();
			state = MenuState.other;
			garageDisplayUi.displayGarage(1);
		}
		else if(GameData.isToLevel){
			unDisplayMain();
			this.state = MenuState.other;
			levelUI.displayLevel();
		}
		else if(GameData.isToLimit){
			// The carnival opens only if canGetLift, and only then is isToLimit cleared.
			displayMain();
			if(canGetLift){
				this.state = MenuState.carnival;
				this.unDisplayButton();
				CarnivalUI.displayUI();
				GameData.isToLimit = false;
			}
		}
		// With isPlay set, LevelUIController later opens on GameData.bigMapIndex rather than the
		// highest unlocked map.
		GameData.isPlay = true;
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
	}
	
	public void checkBounds(){
		int bounds = boundsUi.getBounds();
		// getBounds gives -1 when nothing is due; otherwise the buttons are hidden and the bounds
		// panel starts.
		if(bounds != -1){
			this.unDisplayButton();
			this.boundsUi.start(bounds);
			this.state = MenuState.bounds;
		}
	}
	
	public void DisplayButton(){
		left.SetActive(true);
		right.SetActive(true);
		down.SetActive(true);
		up.SetActive(true);
		SettingBtn.SetActive(true);
	}
	
	/// <summary>
	/// Hides only left, right and settings; unDisplayMain also hides up and down.
	/// </summary>
	public void unDisplayButton(){
		left.SetActive(false);
		right.SetActive(false);
		SettingBtn.SetActive(false);
	}
	
	public void unDisplayMain(){
		this.gameObject.SetActive(false);
		down.SetActive(false);
		up.SetActive(false);
		unDisplayButton();
		this.state = MenuState.other;
	}
	
	public void displayMain(){
		// Back at the main menu the tutorial is left, so the next race is a plain one.
		GameData.isTeach = false;
		this.state = MenuState.main;
		this.gameObject.SetActive(true);
		this.DisplayButton();
		garageNew.SetActive(FileData.garageIsNew != 0);
		this.setCommonUI();
		checkBounds();
		FadeIn();
		
		this.playBtnandsetBtnandexit.gameObject.SetActive(true);
	}
	
	public void MainUIBtnsOnClick(GameObject obj){
		switch(obj.name){
		case "QuickStart":
			// Sets map 0, small map 15 and the tutorial flag, opening the list through
			// garageDisplayUi.LevelUi.
			GameData.bigMapIndex = 0;
			GameData.smallMapIndex = 15;
			garageDisplayUi.LevelUi.displayLevel();
			this.unDisplayMain();
			GameData.isTeach = true;
			GameData.isAllScreen = true;
			break;
		
		case "Career":
			RiseSdk.Instance.ShowAd("custom");
           HomeKey.handAd = true;
            levelUI.displayLevel();
			this.unDisplayMain();
			break;
		
		case "Garage":
			garageDisplayUi.displayGarage(0);
			unDisplayMain();
			// The garage's new flag is cleared on the first visit.
			if(FileData.garageIsNew != 0){
				FileData.setGarageIsNew(0);
			}
			break;
		
		case "MoreGame":
			Platform.showMoreGame();
			break;
			
		case"SettingBtn":
			this.state = MenuState.setting;
			this.unDisplayButton();
			this.settingClickUI.displayUI(0);
			playBtnandsetBtnandexit.gameObject.SetActive(false);
			break;
		case"LiftBtn":
			this.state = MenuState.carnival;
			this.unDisplayButton();
			CarnivalUI.displayUI();
			break;
		case "ExitBtn":
			RiseSdk.Instance.OnExit();
            break;
		}
		myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
	}
	
	public void setCommonUI(){
		GameObject temp = null;
		if(CommonClickUI.instance != null){
			temp = CommonClickUI.instance.gameObject;
		}
		else{
			// CommonClickUI.instance must be set once the prefab is instantiated, as init and the
			// lines below use it.
			temp = MonoBehaviour.Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
			CommonClickUI.instance.init();
		}
		commonClickUI = CommonClickUI.instance;
		commonClickUI.myAduio = myAudio;
		commonClickUI.display();
		temp.transform.parent = up.transform;
		temp.transform.localPosition = new Vector3(0, 24,0);
		temp.transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () {
		if(isCanCount){
			this.getLimitTime();
			// Escape exits only from the main state.
			if(Input.GetKeyDown(KeyCode.Escape) && state == MenuState.main){
				RiseSdk.Instance.OnExit();
			}
			count++;
			if(count > 30){
				count = 30;	
			}
		}
	}
	
	public void getLimitTime(){
		if(canGetLift){
			CarnivalUI.getLeftLimitTime();
			// -1 stops the countdown updates; 1 turns the label red. The text is refreshed every
			// frame while canGetLift holds.
			if(CarnivalUI.isOverSoon == -1){
				this.canGetLift = false;
			}
			else if(CarnivalUI.isOverSoon == 1){
				liftTime.color = Color.red;
			}
			liftTime.text = CarnivalUI.leftTime;
		}
	}
	
	public void displayTips(){
		state = MenuState.tips;
		tipsObj.SetActive(true);
		// The tips hide themselves after 1.6 s, as the old menu's do.
		Invoke("unDisplayTips", 1.6f);
	}
	
	public void unDisplayTips(){
		tipsObj.SetActive(false);
	}
	
	//给部件添加深度
	public void AddWidgetDepth(UIWidget widget, int depth){
		if(widget != null){
			// GetComponentsInChildren includes widget itself, so its depth rises too; a null
			// widget does nothing.
			UIWidget[] temp = widget.GetComponentsInChildren<UIWidget>();
			foreach(UIWidget wid in temp){
				if(wid != null){
					wid.depth += depth;
				}
			}
		}
	}

    /// <summary>
    /// Both variants add qian coins and save; this one refreshes the bar through display, the next
    /// through GarageDisPlay.
    /// </summary>
    public void watchViedoAddCoins()
    {
        FileData.coinCount += qian;
        FileData.saveCoin();
        CommonClickUI.instance.display();

    }
    public void watchViedoAddCoins1()
    {
        FileData.coinCount += qian;
        FileData.saveCoin();
        CommonClickUI.instance.GarageDisPlay();

    }
}
