/*
 * Drives the settings panel: gravity, handle, music, sound and back buttons are added in
 * findTransform. Their touch, leave and tap callbacks from BaseUILogic change the press animation,
 * play click audio and apply choices. Taps write FileData values, save them and refresh the button
 * sprites through setSettingUI. Behaviour depends on the loaded level: in level 0 (menu) it uses
 * mainUi and ignores buttons while a purchase is in progress; in level 1 (game) it uses controler.
 * displayUI and unDisplayUI show and hide the panel, and Escape closes it once isDisplay is true.
 */
using UnityEngine;

public class SettingClickUI:BaseUILogic
{
    
    public Controler controler;
    public MainUIController mainUi;

    public GameObject right;
	public GameObject backButtonPic;
	public UISprite gravityButtonPic;
    public UISprite handleButtonPic;
    public UISprite soundButtonPic;
    public UISprite musicButtonPic;

    public ClickButton backButton;
	public ClickButton handleButton;
	public ClickButton gravityButton;
    public ClickButton soundButton;
    public ClickButton musicButton;

    /// <summary>
    /// Gates the Escape key; it is set at once for level 1 and 0.2 s after opening otherwise.
    /// </summary>
    bool isDisplay=false;

    /// <summary>
    /// Filled lazily on the first button touch from whichever owner exists in this scene.
    /// </summary>
    Audio myAudio;
    int seeCreditCount=1;

    /// <summary>
    /// Pause-style press animation plus click delegates; music and sound use the cube animation
    /// instead.
    /// </summary>
    public void commonButtonSet(ClickButton clickButton)
    {
        commonPauseButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);


    }
    public override void commonDragButton(BaseButton obj)
    {
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        // Input is ignored only in the menu while a purchase is in progress; in any other level it
        // always passes.
        if (Application.loadedLevel != 0 || !mainUi.commonClickUI.isPurchase)
        {
            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
        }

    }

    public override void commonTapButton(BaseButton obj)
    {
        if (Application.loadedLevel != 0 || !mainUi.commonClickUI.isPurchase)
        {
            switch (obj.sign)
            {

                case UiSign.SETTING_GRAVITY:
                    // isUseGravity 1 means gravity steering, 0 means handle steering; both
                    // branches save at once.
                    FileData.isUseGravity = 1;
                    FileData.saveIsUseGravity();
                    // Clears any pitch input held while steering was switched.
                    if (Application.loadedLevel == 1)
                    {
                        controler.ct_motor.isPitchUp = false;
                        controler.ct_motor.isPitchDown = false;

                    }
                    setSettingUI(true);
                    break;
                case UiSign.SETTING_HANDLE:
                    FileData.isUseGravity = 0;
                    FileData.saveIsUseGravity();
                    if (Application.loadedLevel == 1)
                    {
                        controler.ct_motor.isPitchUp = false;
                        controler.ct_motor.isPitchDown = false;

                    }
                    setSettingUI(true);
                    break;

                case UiSign.SETTING_MUSIC:
                    // Any nonzero value counts as on, and toggling stores 0 or 1. Turning music on
                    // starts the background track only outside level 1.
                    if (FileData.music != 0)
                    {
                        FileData.music = 0;
                        if (Application.loadedLevel == 1)
                        {
                            controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
                        }
                        else
                        {
                            mainUi.myAudio.stopSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
                        }

                    }
                    else
                    {
                        FileData.music = 1;
                        if (Application.loadedLevel != 1)
                        {
                            mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BACKGROUND);
                        }
                    }

                    FileData.saveMusic();
                    setSettingUI(false);
                    break;
                case UiSign.SETTING_SOUND:
                    // Only the stored flag flips; no playing sound is stopped here.
                    if (FileData.sounds != 0)
                    {
                        FileData.sounds = 0;
                    }
                    else
                    {
                        FileData.sounds = 1;
                    }
                    FileData.saveSound();
                    setSettingUI(false);
                    break;

                case UiSign.SETTING_BACK:

                    unDisplayUI();
                    break;




            }
        }

    }

    public override bool commonTouchButton(BaseButton obj)
    {
        if (Application.loadedLevel != 0 || !mainUi.commonClickUI.isPurchase)
        {
            if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
            {
                obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
            }
            // The menu has no controler, so audio comes from mainUi there.
            if (myAudio == null)
            {
                if (controler == null)
                {
                    myAudio = mainUi.myAudio;
                }
                else
                {
                    myAudio = controler.myAudio;
                }
            }
            myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
           
        }

        // Returns true whether or not the touch was accepted.
        return true;
    }
    /// <summary>
    /// Each button gets PauseButtonAnimation before ClickButton because the leave and touch
    /// handlers fetch it with GetComponent.
    /// </summary>
    public override void findTransform()
        
    {
		gravityButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		gravityButton =gravityButtonPic.gameObject. AddComponent<ClickButton>();
		gravityButton.sign = UiSign.SETTING_GRAVITY;
		commonButtonSet(gravityButton);

		handleButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		handleButton =handleButtonPic.gameObject. AddComponent<ClickButton>();
		handleButton.sign = UiSign.SETTING_HANDLE;
		commonButtonSet(handleButton);

		backButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
		backButton =backButtonPic.gameObject. AddComponent<ClickButton>();
		backButton.sign = UiSign.SETTING_BACK;
		commonButtonSet(backButton);

        musicButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        musicButton=musicButtonPic.gameObject.AddComponent<ClickButton>();
        musicButton.sign = UiSign.SETTING_MUSIC;
        commonCubeButtonAnimationSet(musicButton);
        commonClickButtonDelegateSet(musicButton);


        soundButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        soundButton=soundButtonPic.gameObject.AddComponent<ClickButton>();
        soundButton.sign = UiSign.SETTING_SOUND;
        commonCubeButtonAnimationSet(soundButton);
        commonClickButtonDelegateSet(soundButton);

    }
	void Start()
    {
        // Only the menu scene initialises at Start; other levels do not call init here.
        if (Application.loadedLevel == 0)
        {
            init();
        }
    }



    /// <summary>
    /// Hiding returns to the main menu with the side panel's disappear animation in level 0, and to
    /// the pause screen otherwise.
    /// </summary>
    public void unDisplayUI()
    {
        this.gameObject.SetActive(false);
        if (Application.loadedLevel == 0)
        {

            right.animation.Play("RightDisappear");
            mainUi.displayMain();
        }
        else
        {
            controler.pauseDisplayUI.displayUI(true);
        }
        isDisplay = false;
    }
    public void displayUI(int level)
    {
        this.gameObject.SetActive(true);
        // Level 1 accepts Escape at once; other levels enable it after 0.2 s and play the side
        // panel's appear animation.
        if (level == 1)
        {
            isDisplay = true;
        }
        else
        {
            Invoke("setDisplayTrue", .2f);
            right.SetActive(true);
            right.animation.Play("RightAppear");
        }
        setSettingUI(true);


    }
	 
    public void	setDisplayTrue()
     {
         isDisplay=true;
     }
    

    public void setSettingUI(bool isButton)
    {
        // The gravity and handle buttons swap the two sprite names, so each steering mode shows
        // the opposite pair.
        if (FileData.isUseGravity == 0)
        {
            handleButtonPic.spriteName = "50004";
            gravityButtonPic.spriteName = "50003";
        }
        else
        {
            handleButtonPic.spriteName = "50003";
            gravityButtonPic.spriteName = "50004";
        }
        // Only a value of exactly 1 shows 30008; any other value shows 30009. The sound button
        // follows the same rule.
        if (FileData.music == 1)
        {
            musicButtonPic.spriteName = "30008";
        }
        else
        {
            musicButtonPic.spriteName = "30009";
        }
        if (FileData.sounds == 1)
        {
            soundButtonPic.spriteName = "30008";
        }
        else
        {
            soundButtonPic.spriteName = "30009";
        }
    }
    void	Update()
	{
        if (isDisplay && Input.GetKeyDown( KeyCode.Escape))
        {
            // Escape closes the panel in the menu when no purchase is in progress, or in the game
            // while pause reports isInSetting.
            if (Application.loadedLevel == 0 && !mainUi.commonClickUI.isPurchase)
            {
                unDisplayUI();
            }
            if (Application.loadedLevel == 1 && controler.ct_pause.isInSetting)
            {
                unDisplayUI();
            }
        }	

	}

}
