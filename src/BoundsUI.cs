/*
 * Daily login bonus panel. getBounds decides whether the panel appears and finds the streak day.
 * start(index) then activates the panel and calls boundsInit, which sets and saves the coin bonus
 * rate, marks past days and fills up to four upcoming rate labels. The exit and OK buttons both
 * end in getReward, which hides the panel once and returns to the main UI.
 */
using UnityEngine;

public class BoundsUI : BaseUILogic
{
    public MainUIController mainUi;

    public GameObject background;
    public UILabel loginTips1;
    public UILabel loginTips2;
    public GameObject loginThisDay;

    public GameObject exitPic;
    public GameObject okPic;

    public ClickButton exitButton;
    public ClickButton okButton;

    public UILabel[] addBoundText = new UILabel[4];
    public GameObject[] addBoundPic = new GameObject[4];

    public UISprite[] loginDayPic = new UISprite[7];

	private int[] boundsPay = new int[7];

    public bool isGetReward = false;

    public bool isAppear = false;

    public int bonusIndex;

	private int day;


    /// <summary>
    /// Rates run from 4 to 28 percent in steps of 4, one per streak day. Index 2 gives addBounds
    /// 0.12, which is also saved through FileData.
    /// </summary>
    public void boundsInit(int index)
    {
		boundsPay[0] = 4;
		boundsPay[1] = 8;
		boundsPay[2] = 12;
		boundsPay[3] = 16;
		boundsPay[4] = 20;
		boundsPay[5] = 24;
		boundsPay[6] = 28;
		GameData.addBounds = (float)boundsPay[index] / 100.0f;
		FileData.setBounds( GameData.addBounds );

        bonusIndex = index;
        isAppear = true;

        loginThisDay.transform.position = new Vector3(loginDayPic[index].transform.position.x, loginDayPic[index].transform.position.y, 5);

        for (int i = 0; i < 7; i++)
        {
            // Days before index get one sprite; today and later days get the other.
            if (i < index)
            {
                loginDayPic[i].spriteName = "60006";
            }
            else
            {
                loginDayPic[i].spriteName = "60007";
            }
        }

		if (index == 0)
		{
			// Label i shows boundsPay[i + index - 1]. At index 0 that is -1 for label 0, so label
			// 0 and its picture are hidden and labels 1 to 3 show 4, 8 and 12.
			for ( int i = 0; i < 4; ++i )
			{
				if ( i == 0 )
				{
					addBoundText[i].gameObject.SetActive( false );
                    addBoundPic[i].gameObject.SetActive(false);
				}
				else
				{
                    addBoundText[i].text = boundsPay[i + index - 1] + "%";
				}
			}
		}
		else
		{
			for ( int i = 0; i < 4; ++i )
			{
				// Labels past day 7 are hidden: at index 5, labels 0 to 2 show 20, 24 and 28 and
				// label 3 is hidden.
				if ( index + i <= 7 )
				{
					addBoundText[i].text = boundsPay[i + index - 1] + "%";
				}
				else
				{
					addBoundText[i].gameObject.SetActive( false );
                    addBoundPic[i].gameObject.SetActive(false);
				}
			}
		}

		// day is set only in getBounds, so this reads Day 0 unless getBounds ran first.
		loginTips1.text = "Current : Day " + day.ToString();
		loginTips2.text = boundsPay[index] + "% extra coins will be rewarded after a race !";
    }






    public void start( int index)
    {
        init();
        displayBounds();
        initData( index );
    }


    public void initData( int index )
    {
        boundsInit( index );
    }

    /// <summary>
    /// Returns -1 to skip the panel, otherwise the streak index capped at 6. Every path past the
    /// limit check updates the loading count, and a visit with the count at zero always returns -1.
    /// </summary>
    public int getBounds()
    {
		if ( GameData.isToLimit )
		{
			return -1;
		}

		if ( FileData.dailyLoadingCount == 0 )
		{
			FileData.setDailyLoadingCount();
			return -1;
		}
		FileData.setDailyLoadingCount();
		if (!Platform.isCanShowBonus() )
		{
			return -1;
		}
		int result = Platform.getDailyBounsDay();
		// day is one above the platform's streak count and is not capped, so the label can exceed
		// 7.
		day = result + 1;
		Platform.dailyBounsFlurrySend( "Continuous login day : " + result );
		if ( result >= 6)
		{
			result = 6;
		}
		return result;
    }

    public void displayBounds()
    {
        this.gameObject.SetActive(true);
        background.SetActive(true);
        loginThisDay.animation.Play("Appear");
    }

    public void unDisplayBounds()
    {
        this.gameObject.SetActive(false);
        background.animation.Play("RightDisappear");
        mainUi.displayMain();
    }

    public void getReward()
    {
        if (!isGetReward)
        {
            // isGetReward is never cleared in this class, so only the first tap closes the panel.
            isGetReward = true;
            unDisplayBounds();
        }
    }





    public override void findTransform()
    {


        exitButton = exitPic.gameObject.AddComponent<ClickButton>();
        // Widens the exit button's hit area by 60 screen-scaled units.
        exitButton.addExtarRect(new Rect(0, 0, 60 * GlobalDefine.screenScale.x, 0));
        exitButton.sign = UiSign.BOUNDS_EXIT;
        commonSmallButtonSet(exitButton);

        okButton = okPic.gameObject.AddComponent<ClickButton>();
        okButton.sign = UiSign.BOUNDS_OK;
        commonBigButtonSet(okButton);

    }

    public override void commonLeaveButton(BaseButton obj)
    {
        obj.animation.Play(obj.unPressAnimationStr);
    }

    public override void commonTapButton(BaseButton obj)
    {
        getReward();
    }

    public void commonBigButtonSet( BaseButton baseButton )
    {
		commonPauseButtonAnimationSet( baseButton );
        commonClickButtonDelegateSet( baseButton );
    }

    public void commonSmallButtonSet( BaseButton baseButton )
    {
		commonCubeButtonAnimationSet( baseButton );
        commonClickButtonDelegateSet( baseButton );
    }

    public override bool commonTouchButton( BaseButton obj )
    {

        // Starts the press animation only if it is not already playing; both buttons then play the
        // same sound.
        if ( !obj.animation.IsPlaying( obj.pressAnimationStr ) )
        {
            obj.animation.Play( obj.pressAnimationStr );
        }

        if (obj.sign == UiSign.BOUNDS_EXIT)
        {
            mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        }
        else
        {
            mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        }

        return true;
    }

    public override void commonDragButton( BaseButton obj )
    {

    }
}
