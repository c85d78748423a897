/*
 * Runs the coin store panel. findTransform adds ClickButton components to six purchase images and
 * one exit image and tags each with a sign. The shared touch, leave and tap callbacks then act on
 * that sign. Tap signs 115 to 120 go to BillManager as purchase indices 0 to 5. Sign 110, like the
 * Escape key in Update, closes the panel and resets the add-coin button on commonClickUi.
 * displayStoreUi and unDisplayStoreUi set and clear isDisplay, which gates the Escape check.
 */
using UnityEngine;

public class StoreUI : BaseUILogic {

    public CommonClickUI commonClickUi;
    public GameObject background;
    public GameObject right;
    public GameObject[] purchasePic = new GameObject[6];
    public GameObject exitPic;

    public ClickButton[] purchaseButton = new ClickButton[6];
    /// <summary>
    /// Coin amounts per purchase slot, filled by findTransform in the same order as purchaseButton.
    /// </summary>
    public int[] coinAdd = new int[6];
    public ClickButton exitButton;

    //购买升级界面是否已显示
    public bool isDisplay = false;

    public override void commonDragButton(BaseButton obj)
    {
        
    }

    public override void commonLeaveButton(BaseButton obj)
    {
        obj.animation.Play(obj.unPressAnimationStr);
    }

    public override bool commonTouchButton(BaseButton obj)
    {
        // The press animation is started only if it is not already running, so a touch that
        // repeats while it plays does not restart it.
        if (!obj.animation.IsPlaying(obj.pressAnimationStr))
        {
            obj.animation.Play(obj.pressAnimationStr);
        }
        //播放音效
        if (commonClickUi.myAduio == null)
        {
            // The audio source is found on first use: the first non-null of controler, mainUi,
            // loadingUi and garageDisplayUi supplies it, otherwise chooseLevelDisplay does. The
            // result is cached in commonClickUi.myAduio, so later touches skip the search.
            if (commonClickUi.controler != null)
            {
                commonClickUi.myAduio = commonClickUi.controler.myAudio;
            }
            else if (commonClickUi.mainUi != null)
            {
                commonClickUi.myAduio = commonClickUi.mainUi.myAudio;
            }
            else if (commonClickUi.loadingUi != null)
            {
                commonClickUi.myAduio = commonClickUi.loadingUi.mainUi.myAudio;
            }
            else if (commonClickUi.garageDisplayUi != null)
            {
                commonClickUi.myAduio = commonClickUi.garageDisplayUi.mainUI.myAudio;
            }
            else
            {
                commonClickUi.myAduio = commonClickUi.chooseLevelDisplay.mainUI.myAudio;
            }
        }
        commonClickUi.myAduio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        return true;
    }

    public override void commonTapButton(BaseButton obj)
    {
        // Signs below 115 are acted on only when they equal 110, the exit button. Every other sign
        // is billed as purchase index sign minus 115; for example, sign 117 bills item 2.
        if (obj.sign < 115)
        {
            if (obj.sign == 110)
            {
                unDisplayStoreUi();
                commonClickUi.isPurchase = false;
                // Plays the add-coin button's unpress animation so it no longer shows as pressed
                // once the store closes.
                commonClickUi.addCoinPic.gameObject.animation.Play(commonClickUi.addCoinPic.gameObject.GetComponent<BaseButton>().unPressAnimationStr);
            }
        }
        else
        {
            BillManager.instance.callBilling(obj.sign - 115, commonClickUi);
        }
    }

    //显示购买升级界面
    public void displayStoreUi()
    {
        gameObject.SetActive(true);
        isDisplay = true;
        background.SetActive(true);
        background.animation.Play("pauseGrayAppear");
        right.SetActive(true);
        right.animation.Play("RightAppear");
    }

    public override void findTransform()
    {
        GlobalDefine.init();

        //金币信息初始化
        coinAdd[0] = 14000;
        coinAdd[1] = 36400;
        coinAdd[2] = 84000;
        coinAdd[3] = 182000;
        coinAdd[4] = 476000;
        coinAdd[5] = 980000;
      
        // Each purchase button gets sign 115 + i, which commonTapButton maps back to billing index
        // i.
        for (int i = 0; i < 6; i++)
        {
            purchaseButton[i] = purchasePic[i].gameObject.AddComponent<ClickButton>();
            purchaseButton[i].sign = 115 + i;
            commonSmallButtonSet(purchaseButton[i]);
        }
        
        exitButton = exitPic.gameObject.AddComponent<ClickButton>();
        // Widens the exit button's hit area by a screen-scaled rectangle; at scale (1,1) the extra
        // rect is (-40, -30, 80, 90). resetRect is called after the rectangle is added.
        exitButton.addExtarRect(new Rect(-40 * GlobalDefine.screenScale.x, -30 * GlobalDefine.screenScale.y,
            80 * GlobalDefine.screenScale.x,
            90 * GlobalDefine.screenScale.y));
        exitButton.resetRect();
        exitButton.sign = 110;
        commonSmallButtonSet(exitButton);
    }

    /// <summary>
    /// Small buttons use the cube animation set and big ones the pause animation set; both get the
    /// same click delegates.
    /// </summary>
    public void commonSmallButtonSet(BaseButton baseButton)
    {
        commonCubeButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    public void commonBigButtonSet(BaseButton baseButton)
    {
        commonPauseButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }
    
    //退出购买升级界面
    public void unDisplayStoreUi()
    {
        // The panel object is deactivated first, and only then are the disappear animations
        // started on background and right.
        gameObject.active = false;
        isDisplay = false;
        background.animation.Play("pauseGrayDisappear");
        right.animation.Play("RightDisappear");
    }

    void Update()
    {
        // Escape closes the store only while isDisplay is set, and it runs the same three steps as
        // tapping the exit button.
        if (isDisplay&&Input.GetKeyDown(KeyCode.Escape))
        {
            unDisplayStoreUi();
            commonClickUi.isPurchase = false;
            commonClickUi.addCoinPic.gameObject.animation.Play(
                commonClickUi.addCoinPic.gameObject.GetComponent<BaseButton>().unPressAnimationStr);
        }
    }
}
