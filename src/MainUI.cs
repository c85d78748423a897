/*
 * Runs the main menu. On Awake it loads saved data, builds the six menu buttons and, according to
 * GameData flags set before the scene loaded, opens the main menu, the garage, the level chooser
 * or the limit panel. A STATE field records which panel owns input, and the tap, touch and leave
 * handlers and the Escape key check it together with the common UI's purchase flag. A frame
 * counter in Update blocks button input for the first frames after startup and fires one-time
 * platform calls on frames 2 to 4. Opening a sub-panel hides the buttons through unDisplayButton,
 * which resets the state to other, so callers set their own state after it.
 */
using UnityEngine;

public class MainUI : BaseUILogic
{
    public ChooseLevelDisplay chooseLevelDisplay;
    public GarageDisplayUI garageDisplayUi;
    public SettingClickUI settingClickUI;
    public LimitUI limitUi;
    public BoundsUI boundsUi;
    public ExitUI exitUi;

    public Controler controler;

    public Audio myAudio;

    public GameObject tipsObj;

    /// <summary>
    /// Which panel owns input; taps are ignored in exit and tips, and Escape acts only in main and
    /// bounds.
    /// </summary>
    public STATE state;

    public GameObject up;
    public GameObject down;
    public GameObject right;
    public GameObject background;
    public GameObject sign;

    public GameObject garageNew;

    public GameObject quickStart;
    public GameObject career;
    public GameObject garage;
    public GameObject moreGame;
    public GameObject setting;
    public GameObject lift;

    public ClickButton quickStartButton;
    public ClickButton careerButton;
    public ClickButton garageButton;
    public ClickButton moreGameButton;
    public ClickButton settingButton;
    public ClickButton liftButton;

    public GameObject liftBoundsPic;
    public UILabel liftTime;
    /// <summary>
    /// Whether the limited-time offer is available; getLimitTime clears it once the offer ends,
    /// which stops further per-frame updates.
    /// </summary>
    public bool canGetLift;

    public GameObject commonClickObj;
    public CommonClickUI commonClickUI;
    public GameObject combineObj;

    public Camera chekuCamera;

    /// <summary>
    /// Frames since mainiInit, capped at 30; button handlers act only once it passes 25.
    /// </summary>
    public int count;
    /// <summary>
    /// Update does nothing until this is set, which happens in Awake right before mainiInit.
    /// </summary>
    public bool isCanCount;

    /// <summary>
    /// All setup runs in Awake, so it is done before any Start or Update of this object.
    /// </summary>
    void Awake()
    {
        hideFakeLoading();
    }

    private void hideFakeLoading()
    {
        isCanCount = true;
        mainiInit();
    }

    public void checkBounds()
    {
        int bounds=boundsUi.getBounds();
        if (bounds != -1)
        {
            unDisplayButton();
            boundsUi.start(bounds);
            state = STATE.bounds;
        }
    }
    public void commonBigButtonSet(ClickButton clickButton)
    {
        commonPauseButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);
    }
    public override void commonDragButton(BaseButton obj)
    {

    }
    public override void commonLeaveButton(BaseButton obj)
    {
        // The same count, purchase and exit checks as the touch handler, so a press and its
        // release animation stay paired.
        if ((count > 25) && !commonClickUI.isPurchase && state != STATE.exit)
        {
            obj.gameObject.animation.Play(obj.unPressAnimationStr);
        }
    }
    public void commonSmallButtonSet(ClickButton clickButton)
    {
        commonCubeButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);
    }
    public override void commonTapButton(BaseButton obj)
    {
        // Taps are also ignored while the tips overlay is showing, unlike touches and releases.
        if ((count > 25) && !commonClickUI.isPurchase && state != STATE.exit && state != STATE.tips)
        {
            switch (obj.sign)
            {
                case UiSign.MAIN_QUICK_START:
                    // Quick start always uses map 0, 15 and loading layout 4, and flags tutorial
                    // and full-screen mode for the next scene.
                    GameData.bigMapIndex = 0;
                    GameData.smallMapIndex = 15;
                    garageDisplayUi.loadingUi.displyLoading(4);
                    unDisplayMain();
                    GameData.isTeach = true;
                    GameData.isAllScreen = true;
                    
                    break;
                case UiSign.MAIN_CAREER:
                    chooseLevelDisplay.displayLevel();
                    unDisplayMain();
                    break;
                case UiSign.MAIN_GARAGE:
                    garageDisplayUi.displayGarage(0);
                    unDisplayMain();
                    // Clears the saved "new" flag only when it is set, so opening the garage once
                    // removes the badge.
                    if (FileData.garageIsNew != 0)
                    {
                        FileData.setGarageIsNew(0);
                    }
                    break;
                case UiSign.MAIN_MORE_GAME:
                    Platform.showMoreGame();
                    break;
                case UiSign.MAIN_SETTING:
                    // unDisplayButton sets the state to other, so the setting state must be
                    // assigned after it.
                    unDisplayButton();
                    state = STATE.setting;
                    settingClickUI.displayUI(0);
                    break;
                case UiSign.MAIN_LIFT:
                    unDisplayButton();
                    state = STATE.limit;
                    limitUi.displayUI();
                    Platform.limitFlurrySend("limit click from mainClick");
                    break;
                default:
                    break;
            }
        }
    }
    public override bool commonTouchButton(BaseButton obj)
    {
        // Always returns true; before frame 26 or during a purchase or exit prompt it plays no
        // animation or sound.
        if (count > 25)
        {
            if (commonClickUI.isPurchase || state == STATE.exit)
            {
                return true;
            }
            if (!obj.gameObject.animation.IsPlaying(obj.pressAnimationStr))
            {
                obj.gameObject.animation.Play(obj.pressAnimationStr);
            }
            myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        }   
        return true;
    }

    /// <summary>
    /// Shows the menu in the main state, undoing any hidden panels and replaying the entry
    /// animations of the bars.
    /// </summary>
    public void displayMain()
    {


        this.gameObject.SetActive(true);

        DisplayButton();
        state = STATE.main;
        // Buttons start at zero scale each time the menu reappears.
        quickStart.transform.localScale = Vector3.zero;
        career.transform.localScale = Vector3.zero;
        garage.transform.localScale = Vector3.zero;
        moreGame.transform.localScale = Vector3.zero;
        setting.transform.localScale = Vector3.zero;
        lift.transform.localScale = Vector3.zero;

        right.SetActive(true);

        // DisplayButton just switched the badge on, so it is turned off again when nothing new is
        // in the garage.
        if (FileData.garageIsNew == 0)
        {
            garageNew.SetActive(false);
        }

        down.SetActive(true);
        up.SetActive(true);
        background.active = false;
        down.animation.Play("DownAppear");
        up.animation.Play("UpAppear");
        right.animation.Play("RightAppear");

        // A pending bonus hides the buttons and switches the state to bounds, overriding the main
        // state set above.
        checkBounds();
        commonClickUI.display();

        // DisplayButton also showed the lift button, its picture and its timer, so they are hidden
        // again when the offer is unavailable.
        if (!canGetLift)
        {
            lift.gameObject.SetActive(false);
            liftBoundsPic.gameObject.SetActive(false);
            liftTime.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The overlay starts disappearing at once and unDisplayTips returns the state to main 1.6 s
    /// later, so taps are blocked for that time.
    /// </summary>
    public void displayTips()
    {
        state = STATE.tips;
        tipsObj.SetActive(true);
        tipsUndisplay();
    }
    public void QuickStartBtnOnClick()
    {
    }
    public void CareerBtnOnClick()
    {
    }
    public void GarageStartBtnOnClick()
    {
    }
    public void MoreGameBtnOnClick()
    {
    }
    public void SettingBtnOnClick()
    {
    }
    public void LiftBtnOnClick()
    {
    }

    /// <summary>
    /// Quick start, career, garage and more-game get the big-button animation set; setting and lift
    /// get the small one.
    /// </summary>
    public override void findTransform()
    {
        quickStartButton = quickStart.AddComponent<ClickButton>();
        quickStartButton.sign = UiSign.MAIN_QUICK_START;

        commonBigButtonSet(quickStartButton);


        careerButton = career.AddComponent<ClickButton>();
        careerButton.sign = UiSign.MAIN_CAREER;
        commonBigButtonSet(careerButton);


        garageButton = garage.AddComponent<ClickButton>();
        garageButton.sign = UiSign.MAIN_GARAGE;

        commonBigButtonSet(garageButton);


        moreGameButton = moreGame.gameObject.AddComponent<ClickButton>();
        moreGameButton.sign = UiSign.MAIN_MORE_GAME;
        commonBigButtonSet(moreGameButton);

        settingButton = setting.gameObject.AddComponent<ClickButton>();
        settingButton.sign = UiSign.MAIN_SETTING;
        commonSmallButtonSet(settingButton);

        liftButton = lift.gameObject.AddComponent<ClickButton>();
        liftButton.sign = UiSign.MAIN_LIFT;
        commonSmallButtonSet(liftButton);

    }
    public void getCommonUI()
    {
        // Created only once, parented under the up bar so it follows that bar's visibility, and
        // linked back to this menu.
        if (commonClickObj == null)
        {
            commonClickObj = Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
            commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
            commonClickObj.transform.parent = up.transform;
            commonClickUI.init();
            commonClickUI.setSign(UiSign.COMMON_UI_MAIN);
            commonClickUI.mainUi = this;
        }
        commonClickUI.display();
    }
    /// <summary>
    /// Called every frame from Update; isOverSoon of -1 hides the offer for good, 1 adds a
    /// LimitSoonOver component to the timer label, and the label text is refreshed each time.
    /// </summary>
    public void getLimitTime()
    {
        if (canGetLift)
        {
            limitUi.getLeftLimitTime();
            if (limitUi.isOverSoon == -1)
            {
                lift.gameObject.SetActive(false);
                liftTime.gameObject.SetActive(false);
                liftBoundsPic.gameObject.SetActive(false);
                canGetLift = false;
            }
            else if (limitUi.isOverSoon == 1)
            {
                liftTime.gameObject.AddComponent<LimitSoonOver>();
            }
            liftTime.text = limitUi.leftTime;
        }
    }
    public void hideLoading()
    {
        Platform.hideFakeLoading();
    }
    /// <summary>
    /// Order matters: saved data loads first, the buttons and common UI must exist before
    /// displayMain or the routing below uses them, and the garage and level chooser start hidden.
    /// </summary>
    public void mainiInit()
    {
        FileData.init();
        count = 0;
        Tips.getTipsIndex();
        // The offer check runs before routing, so the isToLimit branch and displayMain both see
        // the result.
        canGetLift = limitUi.checkLimit();
        if (!canGetLift)
        {
            lift.gameObject.SetActive(false);
            liftBoundsPic.gameObject.SetActive(false);
            liftTime.gameObject.SetActive(false);
        }
        findTransform();
        chekuCamera.aspect = 1.666667f;
        getCommonUI();
        garageDisplayUi.makeMotor();
        garageDisplayUi.getCommonUI();

        chooseLevelDisplay.gameObject.SetActive(false);
        garageDisplayUi.gameObject.SetActive(false);
        // isTeach wins over every routing flag, so a tutorial run always lands on the main menu;
        // otherwise garage is checked before level, and level before limit.
        if ((!GameData.isToGarage && !GameData.isToLevel && !GameData.isToLimit)||GameData.isTeach)
        {
            displayMain();
        }
        else if (GameData.isToGarage)
        {
            unDisplayMain();
            state = STATE.other;
            commonClickObj.SetActive(false);
            // Garage entry from another scene uses displayGarage(1), while the menu button uses 0.
            garageDisplayUi.displayGarage(1);
        }
        else if (GameData.isToLevel)
        {
            unDisplayMain();
            state = STATE.other;
            commonClickObj.SetActive(false);
            chooseLevelDisplay.displayLevel();
        }
        else if (GameData.isToLimit)
        {
            displayMain();
            if (canGetLift)
            {
                unDisplayButton();
                state =MainUI.STATE.limit;
                limitUi.displayUI();
                GameData.isToLimit = false;
            }
        }
        GameData.isPlay = true;
        // Unity merges the static children of combineObj into batches, after which those children
        // can no longer be moved.
        StaticBatchingUtility.Combine(combineObj);
        playBackgroundAudio();
	}
    public void playBackgroundAudio()
    {
        myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
    }

    void Start()
    {

    }

    public void tipsUndisplay()
    {
        tipsObj.animation.Play("TipsDisappear");
        // Invoke calls by method name, so renaming unDisplayTips breaks the overlay's return to
        // the main state.
        Invoke("unDisplayTips", 1.6f);
    }
    /// <summary>
    /// Turns every button and badge on; displayMain then hides the ones that do not apply.
    /// </summary>
    public void DisplayButton()
    {
        quickStart.SetActive(true);
        career.SetActive(true);
        garage.SetActive(true);
        moreGame.gameObject.SetActive(true);
        setting.gameObject.SetActive(true);
        lift.gameObject.SetActive(true);
        liftTime.gameObject.SetActive(true);
        garageNew.SetActive(true);
        liftBoundsPic.gameObject.SetActive(true);
        sign.gameObject.active = true;
    }
    public void unDisplayButton()
    {
        quickStart.SetActive(false);
        career.SetActive(false);
        garage.SetActive(false);
        moreGame.SetActive(false);
        setting.SetActive(false);
        lift.SetActive(false);
        liftTime.gameObject.SetActive(false);
        garageNew.SetActive(false);
        liftBoundsPic.gameObject.SetActive(false);
        sign.gameObject.SetActive(false);

        // Leaves the state at other; callers that open a panel assign their own state afterwards.
        state = STATE.other;
    }
    public void unDisplayMain()
    {
        this.gameObject.SetActive(false);
        right.animation.Play("RightDisappear");
        background.active = false;
        down.SetActive(false);
        up.SetActive(false);

        // Both this object and the separate up, down and background objects are hidden, and the
        // right panel animates out.
        state = STATE.other;
    }
    public void unDisplayTips()
    {
        state = STATE.main;
        tipsObj.SetActive(false);

    }
    /// <summary>
    /// Nothing here runs during a purchase, including the counter, so the startup delay and
    /// one-time calls wait until the purchase ends.
    /// </summary>
    void Update()
    {
        if (isCanCount)
        {
            getLimitTime();
            if (!commonClickUI.isPurchase)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    // On the main menu, Escape first closes a platform view if one is showing, and
                    // only a later press opens the exit prompt.
                    if (state == STATE.main)
                    {
                        if (Platform.checkScreenViewIsShowing())
                        {
                            Platform.closeScreenView();
                        }
                        else
                        {
                            state = STATE.exit;
                            exitUi.displayExitUi();
                        }
                    }
                    else if (state == STATE.bounds)
                    {
                        if (Platform.checkScreenViewIsShowing())
                        {
                            Platform.closeScreenView();
                        }
                    }

                }
                // Counts up to a cap of 30, so each numbered step below fires once per mainiInit,
                // which resets count to 0.
                count++;
                if (count > 30)
                {
                    count = 30;
                }
                // Frame 2 hides the platform's loading cover, letting the menu draw at least once
                // first.
                if (count == 2)
                {
                    hideLoading();
                }
                if (count == 3)
                {
                    // The first-screen view is shown only while GameData.isFirstLoading is false,
                    // but the loading count is recorded on every startup.
                    if (!GameData.isFirstLoading)
                    {
                        Platform.firstScreenShowView();
                    }
                    FileData.setLoadingCount();
                }
                if (count == 4)
                {
                    if (!GameData.isFirstLoading)
                    {
                        Platform.joySend();
                    }
                    if (!GameData.isFirstLoading)
                    {
                        // Set on frame 4, after frame 3's check, so both platform calls run on the
                        // same first load.
                        GameData.isFirstLoading = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// main is 0 and the rest follow in declaration order.
    /// </summary>
    public enum STATE { main = 0, setting, bounds, limit, exit, other, tips };
}
