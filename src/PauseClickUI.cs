/*
 * Runs the in-game pause screen. findTransform gives each button picture a PauseButtonAnimation
 * and a ClickButton with its UiSign, wires them through the base class, and hides the object until
 * displayUI is called. displayUI shows the shared panels, then fills either the tutorial tips or
 * the three mission rows, depending on GameData.isTeach. Presses and releases only play clips and
 * a sound, while commonTapButton switches on the button's sign to resume, restart, go to the level
 * list, open settings or answer the skip prompt. unDisplayUI undoes displayUI, and its isToSetting
 * flag decides whether the slide-out clips play or the panels just vanish.
 */
using UnityEngine;

public class PauseClickUI : BaseUILogic
{

    /// <summary>
    /// These clip names are played on the left and right side panels, so they must match clips
    /// known to those objects' PauseButtonAnimation.
    /// </summary>
    public const string LEFT_APPEAR = "LeftAppear";
    public const string RIGHT_APPEAR = "RightAppear";
    public const string LEFT_DIS_APPEAR = "LeftDisappear";
    public const string RIGHT_DIS_APPEAR = "RightDisappear";
    public Controler controler;
    public GameObject allObj;
    public GUIText tipSign;
    public GUIText pauseSign, resumeSign, restartSign, menuSign, settingSign;
    public GUITexture gray;
    public GUITexture whiteDown;
    public GUITexture whiteUp;
    /// <summary>
    /// The array sizes match the code below: three mission rows, two tip lines, and two mission
    /// icons, with index 0 for not done and 1 for done.
    /// </summary>
    public GUIText[] missionText = new GUIText[3];
    public GUIText[] tipsText = new GUIText[2];
    public GUITexture[] missionIsDone = new GUITexture[3];
    public Texture[] missionPic = new Texture[2];
    public GUITexture[] countDown = new GUITexture[4];
    public GUITexture restartButtonPic;
    public GUITexture resumeButtonPic;
    public GUITexture menuButtonPic;
    public GUITexture settingButtonPic;
    public GUITexture skipNoButtonPic;
    public GUITexture skipYesButtonPic;
    public ClickButton settingButton;
    public ClickButton restartButton;
    public ClickButton resumeButton;
    public ClickButton menuButton;
    public ClickButton skipNoButton;
    public ClickButton skipYesButton;
    public GameObject left;
    public GameObject right;
    public GameObject skipObj;

	
	/// <summary>
	/// Both base helpers are applied to every button made in findTransform, giving it the press
	/// animation and routing its events back to the overrides here.
	/// </summary>
	public void commonButtonSet(ClickButton clickButton){
		commonPauseButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
	}
	
    public override void commonDragButton(BaseButton obj)
    {
    }

    /// <summary>
    /// A finger leaving a button plays its release clip, which undoes the press clip started in
    /// commonTouchButton.
    /// </summary>
    public override void commonLeaveButton(BaseButton obj)
    {
        obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
    }
	
    public override void commonTapButton(BaseButton obj)
    {
        // Every tap hides the feature view that displayUI opened, whichever button was hit.
        Platform.hideFreatureView();
        switch (obj.sign)
        {
            case UiSign.PAUSE_UI_RESTART:
                // Restart clears the pause state and the stored run data, and hides the pause
                // display before loading. It sets isRestartScene to 1 and uses loading mode 2,
                // whereas the give-up and skip branches set 0 and use mode 3.
                controler.ct_pause.resumeState();
                GamingStorageData.reset();
                controler.pauseDisplayUI.unDisplayUI(false);
                GameData.isRestartScene = 1;
                controler.loadingUI.displyLoading(2);
                controler.myAudio.stopAllSound();
                break;
            case UiSign.PAUSE_UI_RESUME:
                controler.ct_pause.resume();               
                break;
            case UiSign.PAUSE_UI_GIVEUP:
                // Giving up sends the next load to the level list by setting isToLevel and
                // clearing the garage and limit flags before loading mode 3.
                GameData.isToLevel = true;
                GameData.isToGarage = false;
                GameData.isToLimit = false;
                controler.ct_pause.resumeState();
                GamingStorageData.reset();
                GameData.isRestartScene = 0;
                controler.loadingUI.displyLoading(3);
                controler.myAudio.stopAllSound();
                break;
            case UiSign.PAUSE_UI_SETTING:
                // isInSetting is raised before hiding. unDisplayUI(true) hides only the buttons,
                // rows and tips, so the white bars and gray overlay stay up behind the settings
                // screen.
                controler.ct_pause.isInSetting = true;
                unDisplayUI(true);
                loadSetting();
                controler.settingClickUI.displayUI(1);
                break;
            case UiSign.PAUSE_UI_SKIPNO:
                controler.ct_pause.skipResume();
                break;
            // Skipping clears the stored run data and loads with mode 3 like giving up, but it
            // leaves isToLevel, isToGarage and isToLimit as they are. It then turns off the skip
            // prompt.
            case UiSign.PAUSE_UI_SKIPYES:
                GamingStorageData.reset();
                GameData.isRestartScene = 0;
                controler.ct_pause.resumeState();
                controler.loadingUI.displyLoading(3);
                controler.myAudio.stopAllSound();
                skipObj.SetActiveRecursively(false);
                break;

        }
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        // The press clip is started only when it is not already running, so repeated touch events
        // do not rewind it. The click sound plays every time, and returning true lets the tap go
        // on.
        if (!(obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr)))
        {
            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
        }
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        return true;
    }

    /// <summary>
    /// With isToSetting false, the gray overlay and both side panels play their appear clips. With
    /// true, the panels just reappear without animation. Either way isInSetting is cleared.
    /// </summary>
    public void displayBaseUI(bool isToSetting)
    {
        whiteUp.gameObject.active = true;
        whiteDown.gameObject.active = true;
        setAllState(true);
		controler.ct_pause.isInSetting = false;
        if (!isToSetting)
        {
            gray.gameObject.active = true;
            gray.GetComponent<PauseButtonAnimation>().playAniamtion("pauseGrayAppear");
            left.GetComponent<PauseButtonAnimation>().playAniamtion(LEFT_APPEAR);
            right.GetComponent<PauseButtonAnimation>().playAniamtion(RIGHT_APPEAR);
        }
    }

    public void displayMissionUI()
    {
        for (int i = 0; i < 3; i++)
        {
            missionIsDone[i].gameObject.active = true;
            missionText[i].gameObject.active = true;
            // A completeSituation entry of 0 shows missionPic[0], and any other value counts as
            // done and shows missionPic[1]. The loop expects three entries in completeSituation
            // and in missionDestribe.
            if (controler.ct_pause.completeSituation[i] == 0)
            {
                missionIsDone[i].texture = missionPic[0];
            }
            else
            {
                missionIsDone[i].texture = missionPic[1];
            }
            missionText[i].text = controler.ct_mission.missionDestribe[i];
        }
    }

    public void displayTipsUI(){
        // Tips.tipOne and Tips.tipTwo index into Tips.tipsArray, and each line gets a "1." or "2."
        // prefix.
        tipsText[0].text = "1." + Tips.tipsArray[Tips.tipOne];
        tipsText[1].text = "2." + Tips.tipsArray[Tips.tipTwo];
        tipsText[0].gameObject.active = true;
        tipsText[1].gameObject.active = true;
    }
	
    public void displayUI(bool isToSetting)
    {
        // The object is activated first because findTransform left it inactive. The tutorial flag
        // then decides whether tips or mission rows fill the panel.
        gameObject.SetActive(true);
        Platform.showFreatureView(2);
        displayBaseUI(isToSetting);
        if (GameData.isTeach)
        {
            displayTipsUI();
        }
        else
        {
            displayMissionUI();
        }
    }
	
    public override void findTransform()
    {
        // Each button goes through the same four steps: the animation component, a ClickButton,
        // its sign, then the shared wiring. The side panels at the end only get the animation
        // component for their slide clips.
        restartButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        restartButton = restartButtonPic.gameObject.AddComponent<ClickButton>();
        restartButton.sign = UiSign.PAUSE_UI_RESTART;
		commonButtonSet(restartButton);
		
        resumeButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        resumeButton = resumeButtonPic.gameObject.AddComponent<ClickButton>();
        resumeButton.sign = UiSign.PAUSE_UI_RESUME;
		commonButtonSet(resumeButton);
		
        menuButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
        menuButton.sign = UiSign.PAUSE_UI_GIVEUP;
		commonButtonSet(menuButton);
		
        settingButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        settingButton = settingButtonPic.gameObject.AddComponent<ClickButton>();
        settingButton.sign = UiSign.PAUSE_UI_SETTING;
		commonButtonSet(settingButton);
		
        skipNoButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        skipNoButton = skipNoButtonPic.gameObject.AddComponent<ClickButton>();
        skipNoButton.sign = UiSign.PAUSE_UI_SKIPNO;
		commonButtonSet(skipNoButton);
		
        skipYesButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        skipYesButton = skipYesButtonPic.gameObject.AddComponent<ClickButton>();
        skipYesButton.sign = UiSign.PAUSE_UI_SKIPYES;
		commonButtonSet(skipYesButton);
		
        left.AddComponent<PauseButtonAnimation>();
        right.AddComponent<PauseButtonAnimation>();
        // The screen stays hidden until displayUI activates it.
        gameObject.SetActive(false);
    }

    public void loadSetting()
    {
        if (controler.settingClickUI == null)
        {
        }
    }


    public void reset()
    {
        allObj.SetActiveRecursively(false);
    }

    /// <summary>
    /// The skip buttons are not touched here; they sit under skipObj, which the skip-yes branch
    /// turns off. The tutorial shows tipSign in place of pauseSign, so only one of the two titles
    /// is toggled.
    /// </summary>
    public void setAllState(bool state)
    {
        restartButtonPic.gameObject.active = state;
        resumeButtonPic.gameObject.active = state;
        menuButtonPic.gameObject.active = state;
        settingButtonPic.gameObject.active = state;

        resumeSign.gameObject.active = state;
        restartSign.gameObject.active = state;
        menuSign.gameObject.active = state;
        settingSign.gameObject.active = state;
        left.active = state;
        right.active = state;

        if (GameData.isTeach)
        {
            tipSign.gameObject.active = state;
        }
        else
        {
            pauseSign.gameObject.active = state;
        }
    }

    public void setAllStateFalse()
    {
        setAllState(false);
        // Besides being hidden, the restart button picture is scaled to zero.
        restartButtonPic.transform.localScale = new Vector3(0, 0, 0);
    }

    void Start()
    {
        init();
    }
    /// <summary>
    /// With isToSetting false, the panels slide out and setAllStateFalse is deferred by about a
    /// third of a second, so the buttons stay visible while the exit clips play. With true, the
    /// buttons vanish at once. The mission rows and tips are hidden on both paths.
    /// </summary>
    public void unDisplayUI(bool isToSetting)
    {
        if (!isToSetting)
        {
            gray.animation.Play("pauseGrayDisappear");
            whiteUp.gameObject.active = false;
            whiteDown.gameObject.active = false;
            left.GetComponent<PauseButtonAnimation>().playAniamtion(LEFT_DIS_APPEAR);
            right.GetComponent<PauseButtonAnimation>().playAniamtion(RIGHT_DIS_APPEAR);
            this.Invoke("setAllStateFalse", 0.3333333f);
        }
        else
        {
            setAllState(false);
        }

        for (int i = 0; i < 3; i++)
        {
            missionText[i].gameObject.active = false;
            missionIsDone[i].gameObject.active = false;
        }
        tipsText[0].gameObject.active = false;
        tipsText[1].gameObject.active = false;
        gameObject.SetActive(false);
    }
}
