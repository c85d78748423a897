/*
 * Drives the buttons of the end-of-stage result screen. findTransform attaches ClickButtons and a
 * vertical list button to the pictures and wires them through the base class. resultState is
 * public and only set to wait here, and it gates each tap. The account-next button skips or jumps
 * ahead, while next, retry and menu act only in lastUIShow. Drags on the list set isListMove,
 * which the next release clears. Update also closes a showing full-screen view on Escape once the
 * screen has left its wait state.
 */
using UnityEngine;

public class ResultClickUI : BaseUILogic
{
    public GUITexture accountNextButtonGui;
    public ClickButton accountNextButton;
    public GUITexture nextButtonPic;
    public ClickButton nextButton;

    public GUITexture menuButtonPic;
    public ClickButton menuButton;
    public GUITexture retryButtonPic;
    public ClickButton retryButton;
    public GUITexture accountListPic;
    public ListButtonVertical accountListBackground;

    public GUITexture rateYesPic;
    public ClickButton rateYesButton;
    public GUITexture rateNoPic;
    public ClickButton rateNoButton;

    private float resumeSpeed = 1;
    public bool isListMove;

    private bool isResumeStart;
    private float resumeStartTime;
    private float resumeLastTime;
    private float resumeStart;
    private float resumeEnd;

    public Controler controler;
    public STATE resultState;

    /// <summary>
    /// These phases are checked by the tap, release and update handlers.
    /// </summary>
    public enum STATE
    {
        wait,
        accountListDisplaying,
        accountListShow,
        lastUIShow,
        tips,
        rate
    }
    public bool checkCanDrag(int dir, ref float diff)
    {

        return true;
    }
	
	public void commonButtonSet(BaseButton baseButton){
		commonPauseButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}
	
    public override void commonDragButton(BaseButton obj)
    {
        isListMove = true;
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        if (checkIsClickButton(obj))
        {
            // Release clips are not played while the tips message is up.
            if (resultState != ResultClickUI.STATE.tips)
            {
                obj.animation.Play(obj.unPressAnimationStr);
            }
        }
        if (checkIsListButton(obj))
        {
            // Only a drag that set isListMove leads to setRightPosition on release; a plain touch
            // and release on the list does nothing here.
            if (isListMove)
            {
                isListMove = false;
                setRightPosition();
            }
        }
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
			//account next
            case UiSign.RESULT_UI_ACCOUNT_NEXT:
                // The same button skips the account animation while it runs and moves on to the
                // last page once the list is shown. In any other state it does nothing.
                if (resultState == ResultClickUI.STATE.accountListDisplaying)
                {
                    controler.resultUI.skipAccountListDisplay();
                }
				else if(resultState ==ResultClickUI.STATE.accountListShow)
				{
					controler.resultUI.jumpToLast();
				}
				
                break;
            case UiSign.RESULT_UI_LAST_NEXT:
                if (!GameData.isTeach)
                {
                    nextButton.gameObject.animation.Play(nextButton.unPressAnimationStr);
                }
                if (resultState == ResultClickUI.STATE.lastUIShow)
                {
                    // The stages that need more stars say how many; the tutorial goes back to the main menu, and
                    // past a map's last stage the level list opens.
                    if (!controler.resultUI.isNext)
                    {
                        // With mustStarCount 30 and 22 stars owned, the tip reads "Collect 30
                        // stars to unlock. (8 left)", and break leaves state and data untouched.
                        controler.resultUI.displayTips("Collect " + controler.resultUI.mustStarCount + " stars to unlock. (" + (controler.resultUI.mustStarCount - FileData.starCount) + " left)");
                        break;
                    }
                    // isToLevel is true only outside the tutorial on the last small map, index
                    // SMALL_MAP_COUNT - 1.
                    GameData.isToLevel = !GameData.isTeach && GameData.smallMapIndex == AdjustData.SMALL_MAP_COUNT - 1;
                    GameData.isToGarage = false;
                    GameData.isToLimit = false;
                    Platform.hideFreatureView();
                    GamingStorageData.reset();
                    controler.myAudio.stopAllSound();
                    if (GameData.isTeach || GameData.isToLevel)
                    {
                        GameData.isRestartScene = 0;
                        controler.loadingUI.displyLoading(3);
                    }
                    else
                    {
                        // Otherwise the next small map is chosen in place and its missions shown,
                        // with isRestartScene 3, without going through the loading screen.
                        GameData.smallMapIndex++;
                        GameData.isRestartScene = 3;
                        controler.resultUI.missionDisplay(0);
                    }
                }
                break;
			//retry
            case UiSign.RESULT_UI_LAST_RETRY:
                if (resultState == ResultClickUI.STATE.lastUIShow)
                {
                    Platform.hideFreatureView();
                    GamingStorageData.reset();
                    GameData.isRestartScene = 1;
                    controler.myAudio.stopAllSound();
                    // The tutorial reloads with loading mode 2, and other stages go back to the
                    // mission display with isRestartScene 1.
                    if (GameData.isTeach)
                    {
                        controler.loadingUI.displyLoading(2);
                    }
                    else
                    {
                        controler.resultUI.missionDisplay(0);
                    }
                }       
                break;
			//back to menu
            case UiSign.RESULT_UI_LAST_MENU:
                // This is the same hand-off as giving up from the pause screen: level list flags,
                // stored data reset, and loading mode 3.
                if (resultState == ResultClickUI.STATE.lastUIShow)
                {
                    GameData.isToLevel = true;
                    GameData.isToGarage = false;
                    GameData.isToLimit = false;
                    Platform.hideFreatureView();
                    GamingStorageData.reset();
                    GameData.isRestartScene = 0;
                    controler.loadingUI.displyLoading(3);
                    controler.myAudio.stopAllSound();                  
                }
                break;
            case UiSign.RESULT_UI_TIPS:
                break;
			//yes
            case UiSign.RESULT_UI_RATE_YES:
                Platform.rate();
                Platform.rateUsFlurrySend("rate us from level end!");
                break;
			//no
            case UiSign.RESULT_UI_RATE_NO:
                break;
        }
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        // As on the pause screen: the press plays its clip and sound, and the tap goes on.
        if (checkIsClickButton(obj) && !obj.animation.IsPlaying(obj.pressAnimationStr))
        {
            obj.animation.Play(obj.pressAnimationStr);
        }
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        return true;
    }

    public override void findTransform()
    {
        // The screen starts in wait, so Update ignores Escape until the state changes. No
        // PauseButtonAnimation is added here, because the handlers play clips through each
        // object's animation component.
        resultState = ResultClickUI.STATE.wait;
        
        accountNextButton = accountNextButtonGui.gameObject.AddComponent<ClickButton>();
        accountNextButton.sign = UiSign.RESULT_UI_ACCOUNT_NEXT;
		
		commonButtonSet(accountNextButton);
		
        menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
        menuButton.sign = UiSign.RESULT_UI_LAST_MENU;
		
		commonButtonSet(menuButton);
		
        retryButton = retryButtonPic.gameObject.AddComponent<ClickButton>();
        retryButton.sign = UiSign.RESULT_UI_LAST_RETRY;
		
		commonButtonSet(retryButton);
		
        nextButton = nextButtonPic.gameObject.AddComponent<ClickButton>();
        nextButton.sign = UiSign.RESULT_UI_LAST_NEXT;
		
		commonButtonSet(nextButton);
		
        accountListBackground = accountListPic.gameObject.AddComponent<ListButtonVertical>();
        accountListBackground.sign = UiSign.RESULT_UI_ACCOUNT_LIST;

		commonButtonSet(accountListBackground);
		
        rateYesButton = rateYesPic.gameObject.AddComponent<ClickButton>();
        rateYesButton.sign = UiSign.RESULT_UI_RATE_YES;

		commonButtonSet(rateYesButton);
		
        rateNoButton = rateNoPic.gameObject.AddComponent<ClickButton>();
        rateNoButton.sign = UiSign.RESULT_UI_RATE_NO;

		commonButtonSet(rateNoButton);
        gameObject.SetActive(false);
    }

    public void setRightPosition()
    {
    }

    void Start()
    {
        init();
    }


    void Update()
    {
        // The resume timer ends once resumeLastTime seconds have passed since resumeStartTime, but
        // not while the list is being dragged.
        if (isResumeStart && !isListMove)
        {
            if (Time.time - resumeStartTime > resumeLastTime)
            {
                isResumeStart = false;
            }
        }
        // Escape acts only outside the wait state and when the Android side reports a full-screen
        // view showing.
        if (resultState!=STATE.wait&&Input.GetKeyDown(KeyCode.Escape) && Platform.checkScreenViewIsShowing())
        {
            Platform.closeScreenView();
        }
    }
}
