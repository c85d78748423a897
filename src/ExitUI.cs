/*
 * Runs the main menu's exit confirmation panel. It has three buttons, each routed by its UiSign
 * value through commonTapButton: yes quits the application, no hides the panel and returns mainUi
 * to its main state, and more-game calls Platform.showMoreGame. Presses play the button's press
 * clip on its Animation component and a click sound. Escape closes the panel only while isShowing
 * is true; invokeIsShowing sets isShowing, and the yes and no paths clear it.
 */
using UnityEngine;

/// <summary>
/// 主界面退出
/// </summary>
public class ExitUI : BaseUILogic
{
    public MainUI mainUi;
    public GameObject yesPic;//确定图片
    public GameObject noPic;//否定图片
    public GameObject moreGamePic;//MoreGame图片

    public ClickButton yesButton;//确定图片按钮
    public ClickButton noButton;//否定图片按钮
    public ClickButton moreGameButton;//MoreGame图片按钮

    public bool isShowing = false;//是否显示

    /// <summary>
    /// 小按钮每个UI元素的行为
    /// </summary>
    /// <param name="baseButton">Base button.</param>
    public void commonSmallButtonSet(BaseButton baseButton)
    {
        commonCubeButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    /// <summary>
    /// 大按钮每个UI元素的行为
    /// </summary>
    /// <param name="baseButton">Base button.</param>
    public void commonBigButtonSet(BaseButton baseButton)
    {
        commonPauseButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    /// <summary>
    /// 规定UI拖动时做怎样的事情
    /// </summary>
    /// <param name="obj">Object.</param>
    public override void
        commonDragButton(BaseButton obj)
    {

    }

    /// <summary>
    /// 规定UI放开时做怎样的事情
    /// </summary>
    /// <param name="obj">Object.</param>
    public override void commonLeaveButton(BaseButton obj)
    {
        // Uses the plain Animation component on the button, not PauseButtonAnimation.
        obj.GetComponent<Animation>().Play(obj.unPressAnimationStr);
    }

    /// <summary>
    /// 规定UI单击时做怎样的事情
    /// </summary>
    /// <param name="obj">Object.</param>
    public override void commonTapButton(BaseButton obj)
    {

        switch (obj.sign)
        {
            case UiSign.EXIT_YES://确定按钮

                isShowing = false;
                Application.Quit();
                break;

            case UiSign.EXIT_NO://否定按钮

                unDisplayExitUi();
                // Cancels any pending invokeIsShowing so that a scheduled call can't set isShowing
                // back to true after the panel has closed.
                CancelInvoke("invokeIsShowing");
                break;

            case UiSign.EXIT_MOREGAME://MoreGame按钮

                Platform.showMoreGame();
                break;
        }
    }

    /// <summary>
    /// 规定UI按住时做怎样的事情
    /// </summary>
    /// <returns><c>true</c>, if touch button was commoned, <c>false</c> otherwise.</returns>
    /// <param name="obj">Object.</param>
    public override bool commonTouchButton(BaseButton obj)
    {
        // The press clip restarts only if it isn't already playing, but the click sound plays on
        // every touch callback.
        if (!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
        {
            obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
        }
        mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        return true;
    }

    /// <summary>
    /// 实例化按钮
    /// </summary>
    public override void findTransform()
    {

        yesButton = yesPic.AddComponent<ClickButton>();
        yesButton.sign = UiSign.EXIT_YES;
        commonBigButtonSet(yesButton);


        noButton = noPic.AddComponent<ClickButton>();
        noButton.sign = UiSign.EXIT_NO;
        commonBigButtonSet(noButton);

        moreGameButton = moreGamePic.AddComponent<ClickButton>();
        moreGameButton.sign = UiSign.EXIT_MOREGAME;
        commonBigButtonSet(moreGameButton);

    }

    /// <summary>
    /// 显示退出界面
    /// </summary>
    public void displayExitUi()
    {

    }

    /// <summary>
    /// 不显示退出界面
    /// </summary>
    public void unDisplayExitUi()
    {

        this.gameObject.SetActive(false);
        isShowing = false;
        // Hands control back to the main menu by resetting mainUi.state to main.
        mainUi.state = MainUI.STATE.main;
    }

    /// <summary>
    /// 调用是否显示退出界面
    /// </summary>
    public void invokeIsShowing()
    {
        isShowing = true;
    }

    void Start()
    {
        init();
    }

    void Update()
    {
        if (isShowing)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                unDisplayExitUi();
            }
        }
    }

}
