/*
 * Old-UI panel of the bike 2 offer. checkLimit must run before getLeftLimitTime, because it fills
 * loadTime from the deadline shared through FileData and starts that deadline on the first call.
 * findTransform turns the two pictures into click buttons whose events come back to this panel's
 * handlers.
 */
using UnityEngine;
using System;

/// <summary>
/// Old-UI panel of the limited-time offer of bike 2, twin of CarnivalUIController: OK
/// (LIMIT_OK) takes the player to the garage on bike 2, Exit (LIMIT_EXIT) back to the main menu.
/// </summary>
public class LimitUI : BaseUILogic
{
    public MainUI mainUi;
    public GameObject okPic;
    public GameObject exitPic;
    public ClickButton okButton;
    public ClickButton exitButton;

    public DateTime loadTime;
    /// <summary>
    /// Set by getLeftLimitTime: -1 once the deadline has passed, 1 within its last day, 0
    /// otherwise.
    /// </summary>
    public int isOverSoon;
    public string leftTime;

    public bool checkLimit()
    {
        loadTime = CarnivalUIController.startLimit();
        // A deadline equal to the current time still counts as open.
        return DateTime.Compare(loadTime, DateTime.Now) >= 0;
    }

    public void getLeftLimitTime()
    {
        leftTime = CarnivalUIController.leftLimitTime(loadTime, out isOverSoon);
    }

    public void displayUI()
    {
        gameObject.SetActive(true);
    }

    public override void findTransform()
    {
        okButton = okPic.AddComponent<ClickButton>();
        okButton.sign = UiSign.LIMIT_OK;
        commonPauseButtonAnimationSet(okButton);
        commonClickButtonDelegateSet(okButton);

        exitButton = exitPic.AddComponent<ClickButton>();
        exitButton.sign = UiSign.LIMIT_EXIT;
        commonCubeButtonAnimationSet(exitButton);
        commonClickButtonDelegateSet(exitButton);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        // A touch during the press clip does not restart it.
        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
        {
            obj.animation.Play(obj.pressAnimationStr);
        }
        mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        // Always true, so every touch reaches the pressed state and a tap can follow.
        return true;
    }

    public override void commonTapButton(BaseButton obj)
    {
        switch (obj.sign)
        {
            case UiSign.LIMIT_OK:
                gameObject.SetActive(false);
                mainUi.garageDisplayUi.displayGarage(0);
                mainUi.unDisplayMain();
                // Set after displayGarage(0), just before displayThisMotor.
                mainUi.garageDisplayUi.displayMotorIndex = 2;
                mainUi.garageDisplayUi.displayThisMotor();
                break;
            case UiSign.LIMIT_EXIT:
                gameObject.SetActive(false);
                mainUi.displayMain();
                break;
        }
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        // Runs on release as well as on leaving the button, so the unpress clip plays after every
        // press.
        obj.animation.Play(obj.unPressAnimationStr);
    }

    public override void commonDragButton(BaseButton obj)
    {

    }
}
