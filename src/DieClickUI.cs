/*
 * Drives the death screen of a level. dieStartUI shows a skip overlay after 0.4 s and schedules
 * displayUI after 3 s, and it sets isListen so that displayUI does its work only once, whether the
 * timer, the overlay tap or Escape reaches it first. displayUI either reloads the level at once
 * while the motor still has free retries, or shows the panels with mission rows or tips, platform
 * views and possibly the limited-time offer. Taps and presses are routed by each ClickButton's
 * sign (50–56). isLimit gives the offer buttons sole control while that panel is open, and
 * commonClickUI.isPurchase suspends every button while the store is up.
 */
using UnityEngine;
using System;

/// <summary>
/// 游戏死亡界面支持的类
/// </summary>
public class DieClickUI : BaseUILogic
{
    public Controler controler;//主控制脚本
    public GameObject allObj;//游戏死亡界面父亲物体
    /// <summary>
    /// Bit mask read from FileData.smallMapSituation for the current level; bit i set means mission
    /// i has been completed (see checkMission).
    /// </summary>
    public int situation;//站点任务情况
    /// <summary>
    /// Filled by checkMission with 1 or 0 per mission index 0–2; displayMissionUI shows
    /// missionPic[1] for 1 and missionPic[0] for 0.
    /// </summary>
    public int[] completeSituation = new int[3];//这关每个任务是否完成过
    public int pinfen;//评分

    public GUIText continueSign_haveNoRetry;	//继续游戏文字
    public GUITexture continueGui;//金币图标
    public GUIText continueCost;//继续游戏的花费
    public GUIText continueSign_haveRetry;//重玩的文字
    public GUIText restartSign;//重玩文字
    public GUIText menuSign;//菜单文字
    public GUIText garageSign;//修理库文字

    public GUITexture gray;//灰色遮罩

    public GUITexture whiteDown;//白色遮罩
    public GUITexture whiteUp;//白色遮罩

    public GUIText failedText;//上面的提示文字
    public GUIText tipsSignText;//微知识的提示文字
    public GUIText[] missionText = new GUIText[3];//三个任务的文字

    public GUITexture[] missionIsDone = new GUITexture[3];//任务完成图片
    public Texture[] missionPic = new Texture[2];//任务完成或者未完成图
    public GUIText[] tipsText = new GUIText[2];//微知识的内容

    public GUITexture restartButtonPic;//重新玩图片
    public GUITexture continueButtonPic;//继续游戏图片
    public GUITexture menuButtonPic;//菜单图片
    public GUITexture listenButtonPic;//空白UI的背景图
    public GUITexture garageButtonPic;//修理库图片

    /// <summary>
    /// Clip names played on the left and right panel roots, the appear pair by displayBaseUI and
    /// the disappear pair by unDisplayUI.
    /// </summary>
    public const string LEFT_APPEAR = "LeftAppear";
    public const string RIGHT_APPEAR = "RightAppear";
    public const string LEFT_DIS_APPEAR = "LeftDisappear";
    public const string RIGHT_DIS_APPEAR = "RightDisappear";

    public ClickButton listenButton;//空白UI背景按钮
    public ClickButton restartButton;//重玩按钮
    public ClickButton continueButton;//继续玩按钮
    public ClickButton menuButton;//菜单按钮
    public ClickButton garageButton;//修理库按钮

    public GameObject commonClickObj;//公用的界面
    public CommonClickUI commonClickUI;//公用界面的脚本

    /// <summary>
    /// Set by dieStartUI and cleared by the first displayUI call that gets past its check, so the
    /// timer, an overlay tap and Escape all lead to a single display.
    /// </summary>
    public bool isListen = false;//是否在听

    public GameObject left;//左边游戏界面父亲物体
    public GameObject right;//右边游戏界面父亲物体
    /// <summary>
    /// While true, the die-screen buttons (signs 50–54) ignore taps and presses and only confirm
    /// (55) and decline (56) act; limitUIDisplay sets it and limitUIUnDisplay clears it.
    /// </summary>
    public bool isLimit = false;//是否显示限时优惠

    public GameObject limitObj;//优惠界面父亲物体
    public GUITexture checkButtonPic;//确定图片
    public GUITexture noButtonPic;//否定图片

    public ClickButton checkButton;//确定按钮
    public ClickButton noButton;//否定按钮

    /// <summary>
    /// 检查某一关是否需要出现优惠界面
    /// </summary>
    /// <returns><c>true</c>，出现<c>false</c>，不出现.</returns>
    /// <param name="small">Small.小地图的关数</param>
    public bool checkAppearLimit(int small)
    {
        // The offer is possible only before the deadline kept by checkLimit. Each eligible level
        // then maps to one slot of FileData.limitRecormd: 3→0, 5→1, 10→2, 14→3.
        if (checkLimit())
        {
            if (small == 3)
            {
                // The offer shows only while this slot reads 0, and setRecord gets the slot index
                // before true is returned; the same pattern repeats for slots 1–3 below.
                if (FileData.limitRecormd[0] == 0)
                {
                    FileData.setRecord(0);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (small == 5)
            {
                if (FileData.limitRecormd[1] == 0)
                {
                    FileData.setRecord(1);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (small == 10)
            {
                if (FileData.limitRecormd[2] == 0)
                {
                    FileData.setRecord(2);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (small == 14)
            {
                if (FileData.limitRecormd[3] == 0)
                {
                    FileData.setRecord(3);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        // Levels other than 3, 5, 10 and 14, or an expired deadline, give false without calling
        // setRecord.
        return false;
    }

    /// <summary>
    /// 检查限时优惠的时间是否已到
    /// </summary>
    /// <returns><c>true</c>, if limit was checked, <c>false</c> otherwise.</returns>
    public bool checkLimit()
    {
        // When loadingTime holds "-10", this call starts the deadline at now plus
        // AdjustData.limitDay days and saves it through saveLoadTime.
        if (FileData.loadingTime==("-10"))
        {
            FileData.loadingTime = DateTime.Now.AddDays(AdjustData.limitDay).ToString();
            FileData.saveLoadTime();
        }
        // DateTime.Compare is negative once the stored deadline is earlier than now, which closes
        // the window; an exactly equal time still counts as open. Example: with limitDay 2 the
        // check is true for two days after the first call. The value is written with ToString and
        // read with DateTime.Parse, both in the current culture.
        float a = DateTime.Compare(DateTime.Parse(FileData.loadingTime), DateTime.Now);
        if (a < 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获取哪个任务还未完成
    /// </summary>
    public void checkMission()
    {
        // Indexed by the current big map and small map.
        situation = FileData.smallMapSituation[GameData.bigMapIndex, GameData.smallMapIndex];

        for (int i = 0; i < 3; i++)
        {
            // Example: situation 5 (binary 101) gives completeSituation {1, 0, 1}.
            if ((situation & (1 << i)) != 0)
            {
                completeSituation[i] = 1;
            }
            else
            {
                completeSituation[i] = 0;
            }
        }
    }

    /// <summary>
    /// 设置每个UI元素通用的代理
    /// </summary>
    /// <param name="clickButton">Click button.</param>
    public void commonButtonSet(ClickButton clickButton)
    {
        commonPauseButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);
    }

    /// <summary>
    /// 规定UI拖动时做怎样的行为
    /// </summary>
    /// <param name="obj">Object.</param>
    public override void commonDragButton(BaseButton obj)
    {

    }

    /// <summary>
    /// 规定UI离开时做怎样的事情
    /// </summary>
    /// <param name="obj">Object.</param>
    public override void commonLeaveButton(BaseButton obj)
    {
        // Skipped while the store opened from the continue button is showing; findTransform added
        // PauseButtonAnimation to every button beforehand.
        if (commonClickUI != null && !commonClickUI.isPurchase)
        {
            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.unPressAnimationStr);
        }
    }

    /// <summary>
    /// 规定UI单击时可以做怎样的事情
    /// </summary>
    /// <param name="obj">Object.</param>
    public override void commonTapButton(BaseButton obj)
    {
        // Tapping the overlay from invokeListenStart cuts the 3-second wait short; outside the
        // listening phase it does nothing. This check sits outside the isPurchase guard below.
        if (obj.sign == 53)//空白UI背景按钮
        {
            if (isListen)
            {
                displayUI();
            }
        }

        // While the store is open, no other button acts.
        if (commonClickUI != null && !commonClickUI.isPurchase)
        {
            switch (obj.sign)
            {
                case 50://继续玩按钮
                    // Every die-screen button is ignored while the offer panel is open.
                    if (!isLimit)
                    {
                        // Free retries remain while the motor's retryCount exceeds
                        // GamingStorageData.retryCount. Past that point, each continue costs
                        // (GamingStorageData.retryCount − motor retryCount + 1) ×
                        // Func.getDieCoin(). Example: motor 2 and stored 3 give 2 × getDieCoin().
                        if (GamingStorageData.retryCount >= controler.ct_motor.myMotor.retryCount)
                        {
                            if (FileData.coinCount >= (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1) * Func.getDieCoin())
                            {
                                // Coins are deducted and saved before the reload starts.
                                FileData.coinCount -= (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1) * Func.getDieCoin();
                                FileData.saveCoin();
                                GameData.isRestartScene = 1;

                                // isRestartScene 1 with loading mode 2 is the same pairing used by
                                // the restart button and by displayUI's free-retry path.
                                controler.loadingUI.displyLoading(2);
                                controler.myAudio.stopAllSound();
                                // The level number is bigMapIndex * 15 + smallMapIndex + 1; for
                                // example, big map 1 and small map 2 report level 18.
                                Platform.continueLevelFlurrySend("level " + (GameData.bigMapIndex * 15 + GameData.smallMapIndex + 1) + "  die continue");
                            }
                            else
                            {

                                // With too few coins, the shared store opens and isPurchase is
                                // set, which blocks every button here, along with the leave and
                                // press animations, until isPurchase is cleared.
                                commonClickUI.isPurchase = true;
                                commonClickUI.storeUi.displayStoreUi();
                                Platform.clickStoreFlurrySend("click store from level die continue!");
                            }
                        }
                        else
                        {
                            GameData.isRestartScene = 1;
                            controler.loadingUI.displyLoading(2);
                            controler.myAudio.stopAllSound();
                        }
                        Platform.hideFreatureView();
                    }

                    break;
                case 51://重玩按钮
                    if (!isLimit)
                    {
                        // Restart resets GamingStorageData; continue keeps it.
                        GamingStorageData.reset();
                        GameData.isRestartScene = 1;
                        controler.loadingUI.displyLoading(2);
                        Platform.hideFreatureView();
                        controler.myAudio.stopAllSound();
                    }

                    break;
                case 52://菜单按钮
                    if (!isLimit)
                    {
                        // Menu and garage leave the level with isRestartScene 0 and loading mode
                        // 3, setting exactly one of isToLevel, isToGarage and isToLimit to true
                        // and the other two to false.
                        GameData.isToLevel = true;
                        GameData.isToGarage = false;
                        GameData.isToLimit = false;
                        GamingStorageData.reset();
                        GameData.isRestartScene = 0;
                        controler.loadingUI.displyLoading(3);
                        Platform.hideFreatureView();
                    }

                    break;
                case 54://修理库按钮
                    if (!isLimit)
                    {
                        GameData.isToLevel = false;
                        GameData.isToLimit = false;
                        GameData.isToGarage = true;
                        GamingStorageData.reset();
                        GameData.isRestartScene = 0;
                        controler.loadingUI.displyLoading(3);
                        Platform.hideFreatureView();
                    }
                    break;
                case 55://确定按钮
                    if (isLimit)
                    {
                        // Confirm closes the offer first, then leaves the level with isToLimit
                        // set.
                        limitUIUnDisplay();
                        GameData.isToLevel = false;
                        GameData.isToGarage = false;
                        GameData.isToLimit = true;
                        GamingStorageData.reset();
                        GameData.isRestartScene = 0;
                        controler.loadingUI.displyLoading(3);
                        Platform.hideFreatureView();
                    }
                    break;
                case 56://否定按钮
                    if (isLimit)
                    {
                        // Declining only closes the offer panel, which hands input back to the
                        // die-screen buttons.
                        limitUIUnDisplay();
                    }
                    break;

            }
        }

    }

    /// <summary>
    /// 规定UI按住时做怎样的事情
    /// </summary>
    /// <returns><c>true</c>, if touch button was commoned, <c>false</c> otherwise.</returns>
    /// <param name="obj">Object.</param>
    public override bool commonTouchButton(BaseButton obj)
    {
        //通过动画的方式来显示被按住的UI
        if (commonClickUI != null)
        {

            // While the store is open, presses are accepted but play no animation or sound.
            if (commonClickUI.isPurchase)
            {
                return true;
            }
            switch (obj.sign)
            {
                case 50://继续玩按钮
                    // Each case starts the press animation and click sound only if that animation
                    // isn't already playing, and only for buttons valid in the current isLimit
                    // state; the overlay button (53) has no case.
                    if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
                    {
                        if (!isLimit)
                        {

                            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
                            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                        }
                    }

                    break;
                case 51://重玩按钮
                    if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
                    {
                        if (!isLimit)
                        {
                            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
                            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                        }
                    }

                    break;
                case 52://菜单按钮
                    if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
                    {
                        if (!isLimit)
                        {
                            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
                            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                        }
                    }
                    break;
                case 54://修理库按钮
                    if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
                    {
                        if (!isLimit)
                        {
                            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
                            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                        }
                    }
                    break;
                case 55://确定按钮
                    if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
                    {
                        if (isLimit)
                        {
                            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
                            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                        }
                    }
                    break;
                case 56://否定按钮
                    if (!obj.gameObject.GetComponent<PauseButtonAnimation>().isPlayAnimation(obj.pressAnimationStr))
                    {
                        if (isLimit)
                        {
                            obj.gameObject.GetComponent<PauseButtonAnimation>().playAniamtion(obj.pressAnimationStr);
                            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                        }
                    }
                    break;
            }
        }

        // Returns true on every path.
        return true;
    }

    /// <summary>
    /// 死亡界面的入口方法
    /// </summary>
    public void dieStartUI()
    {
        //3秒后显示死亡UI
        Invoke("invokeListenStart", 0.4f);
        // isListen can be set after these calls because Invoke only runs them later.
        Invoke("displayUI", 3);
        isListen = true;
    }

    /// <summary>
    /// 显示死亡界面基础的UI
    /// </summary>
    public void displayBaseUI()
    {

        //界面父亲物体激活
        allObj.SetActive(true);

        //公用的UI激活
        commonClickObj.SetActive(true);
        // The shared UI switches to the die-screen sign, then is reparented under the right panel
        // so it moves with the RIGHT_APPEAR animation.
        commonClickUI.display();
        commonClickUI.setSign(UiSign.COMMON_UI_DIE);

        //公用界面父亲物体改变
        commonClickObj.transform.parent = right.gameObject.transform;

        //灰色图片激活
        gray.gameObject.active = true;
        gray.GetComponent<PauseButtonAnimation>().playAniamtion("pauseGrayAppear");

        //左右底图激活
        whiteUp.gameObject.active = true;
        whiteDown.gameObject.active = true;

        //UI全部激活
        setAllState(true);

        //左右界面开始显示
        left.animation.Play(LEFT_APPEAR);
        right.animation.Play(RIGHT_APPEAR);

    }

    /// <summary>
    /// 显示死亡界面任务的部分
    /// </summary>
    public void displayMissionUI()
    {
        // Refreshes completeSituation for the current level before the three rows are filled; row
        // texts come from controler.ct_mission.missionDestribe by the same index.
        checkMission();
        for (int i = 0; i < 3; i++)
        {
            missionIsDone[i].gameObject.active = true;
            missionText[i].gameObject.active = true;
            if (completeSituation[i] == 0)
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

    /// <summary>
    /// 显示死亡界面微知识部分
    /// </summary>
    public void displayTipsUI()
    {
        // Tips.tipOne and Tips.tipTwo index Tips.tipsArray, and the two entries are shown numbered
        // "1." and "2.".
        tipsText[0].text = "1." + Tips.tipsArray[Tips.tipOne];
        tipsText[1].text = "2." + Tips.tipsArray[Tips.tipTwo];
        tipsText[0].gameObject.active = true;
        tipsText[1].gameObject.active = true;
    }

    /// <summary>
    /// 显示死亡界面
    /// </summary>
    public void displayUI()
    {
        // The object is activated on every call, even a repeated one; only the first call after
        // dieStartUI, while isListen is still true, does the rest.
        this.gameObject.SetActive(true);
        if (isListen)
        {
            isListen = false;
            // With free retries left, the level reloads at once and the die screen is never shown.
            if (controler.ct_motor.myMotor.retryCount > GamingStorageData.retryCount)
            {
                GameData.isRestartScene = 1;
                controler.loadingUI.displyLoading(2);
            }
            else
            {
                // Hides the in-game HUD, then shows the panels plus tips in teaching mode or
                // mission rows otherwise.
                controler.gameUIController.unDisplayUI();
                displayBaseUI();
                if (GameData.isTeach)
                {
                    displayTipsUI();
                }
                else
                {
                    displayMissionUI();
                }
                Platform.showFreatureView(2);
                // successCount rises with each shown die screen; every even count outside teaching
                // mode also calls Platform.overScreenShowView.
                GameData.successCount++;
                if (GameData.successCount % 2 == 0 &&
                    GameData.isTeach == false)
                {
                    Platform.overScreenShowView();
                }

                // The offer is considered only on big map 0 at small map indices 3, 5, 10 and 14,
                // and the text sent to limitFlurrySend reports index + 1.
                if (GameData.bigMapIndex == 0)
                {
                    if (GameData.smallMapIndex == 3 ||
                    GameData.smallMapIndex == 5 ||
                    GameData.smallMapIndex == 10 ||
                    GameData.smallMapIndex == 14)
                    {
                        if (checkAppearLimit(GameData.smallMapIndex))
                        {
                            Platform.limitFlurrySend("limit click from level " + (GameData.smallMapIndex + 1));
                            limitUIDisplay();
                        }

                    }
                }

            }
        }
    }

    /// <summary>
    /// 实例化按钮和公用对象
    /// </summary>
    public override void findTransform()
    {
        //实例化所有按钮并初始化
        restartButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        // PauseButtonAnimation is added before ClickButton because the press and leave handlers
        // fetch it from the same GameObject; each sign here is a case value in commonTapButton and
        // commonTouchButton.
        restartButton = restartButtonPic.gameObject.AddComponent<ClickButton>();
        restartButton.sign = 51;
        commonButtonSet(restartButton);

        continueButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        continueButton = continueButtonPic.gameObject.AddComponent<ClickButton>();
        continueButton.sign = 50;
        commonButtonSet(continueButton);

        listenButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        listenButton = listenButtonPic.gameObject.AddComponent<ClickButton>();
        listenButton.sign = 53;
        commonButtonSet(listenButton);

        menuButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        menuButton = menuButtonPic.gameObject.AddComponent<ClickButton>();
        menuButton.sign = 52;
        commonButtonSet(menuButton);

        garageButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        garageButton = garageButtonPic.gameObject.AddComponent<ClickButton>();
        garageButton.sign = 54;
        commonButtonSet(garageButton);

        checkButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        checkButton = checkButtonPic.gameObject.AddComponent<ClickButton>();
        checkButton.sign = 55;
        commonButtonSet(checkButton);

        noButtonPic.gameObject.AddComponent<PauseButtonAnimation>();
        noButton = noButtonPic.gameObject.AddComponent<ClickButton>();
        noButton.sign = 56;
        commonButtonSet(noButton);

        //实例化公用对象
        makeCommon();

        // The die screen starts hidden once the buttons and the shared UI exist.
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 听状态中看见界面的方法
    /// </summary>
    public void invokeListenStart()
    {
        // Reveals the full-screen overlay button (sign 53) that lets the player skip the wait.
        listenButtonPic.gameObject.active = true;
    }

    /// <summary>
    /// 显示优惠UI
    /// </summary>
    public void limitUIDisplay()
    {
        // Setting isLimit hands input over to the confirm and decline buttons.
        limitObj.SetActive(true);
        isLimit = true;
    }

    /// <summary>
    /// 隐藏优惠UI
    /// </summary>
    public void limitUIUnDisplay()
    {
        limitObj.SetActive(false);
        isLimit = false;
    }

    /// <summary>
    /// 创建公用对象
    /// </summary>
    public void makeCommon()
    {
        // Loads the prefab from Resources and keeps the instantiated copy in commonClickObj;
        // controler is assigned before init, and the copy stays inactive until displayBaseUI.
        commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
        commonClickObj = Instantiate(commonClickObj) as GameObject;
        commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
        commonClickUI.controler = controler;
        commonClickUI.init();
        commonClickObj.SetActive(false);
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void reset()
    {
        // Cancels the pending invokeListenStart and displayUI calls from dieStartUI, along with
        // any other Invoke on this component.
        CancelInvoke();
        allObj.SetActive(false);
    }

    /// <summary>
    /// 设置所有状态
    /// </summary>
    /// <param name="state">If set to <c>true</c> state.</param>
    public void setAllState(bool state)
    {
        garageButtonPic.gameObject.active = state;
        restartButtonPic.gameObject.active = state;
        continueButtonPic.gameObject.active = state;
        menuButtonPic.gameObject.active = state;
        restartSign.gameObject.active = state;
        menuSign.gameObject.active = state;
        garageSign.gameObject.active = state;

        left.gameObject.active = state;
        right.gameObject.active = state;
        // The continue button is set to zero scale on every call, whether showing or hiding.
        continueButtonPic.gameObject.transform.localScale = Vector3.zero;
        if (GameData.isTeach)
        {
            tipsSignText.gameObject.active = state;
        }
        else
        {
            failedText.gameObject.active = state;
        }

        if (state)
        {
            // Labels follow the continue-tap rule: with no free retry left, the cost label shows
            // the same price formula as commonTapButton; otherwise only the free-continue label
            // shows.
            if (GamingStorageData.retryCount >= controler.ct_motor.myMotor.retryCount)
            {
                continueSign_haveNoRetry.gameObject.active = state;
                continueGui.gameObject.active = state;
                continueCost.gameObject.active = state;
                continueCost.text = (GamingStorageData.retryCount - controler.ct_motor.myMotor.retryCount + 1) * Func.getDieCoin() + "";
            }
            else
            {
                continueSign_haveRetry.gameObject.active = state;
            }
        }
        else
        {
            // Hiding clears both continue label variants, whichever one was shown.
            continueSign_haveRetry.gameObject.active = state;
            continueSign_haveNoRetry.gameObject.active = state;
            continueGui.gameObject.active = state;
            continueCost.gameObject.active = state;
        }

    }

    /// <summary>
    /// 设置所有状态为false
    /// </summary>
    public void setAllStateFalse()
    {
        setAllState(false);
    }

    void Start()
    {
        init();
    }

    /// <summary>
    /// 不显示死亡界面
    /// </summary>
    public void unDisplayUI()
    {

        gray.animation.Play("pauseGrayDisappear");
        whiteUp.gameObject.active = false;
        whiteDown.gameObject.active = false;
        left.animation.Play(LEFT_DIS_APPEAR);
        right.animation.Play(RIGHT_DIS_APPEAR);
        // Panel elements are switched off 0.1 s later through setAllStateFalse, after the
        // disappear animations start; mission rows are hidden at once.
        Invoke("setAllStateFalse", 0.1f);

        for (int i = 0; i < 3; i++)
        {
            missionText[i].gameObject.active = false;
            missionIsDone[i].gameObject.active = false;
        }

        this.gameObject.SetActive(false);


    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // Once the overlay is visible, Escape during the listening phase acts like tapping it: the
        // overlay hides and displayUI runs 0.1 s later. Outside listening, Escape closes a
        // platform screen view if one is showing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isListen)
            {
                if (listenButtonPic.gameObject.active)
                {
                    Invoke("displayUI", 0.1f);
                    listenButtonPic.gameObject.active = false;
                }
            }

            if (!isListen)
            {
                if (Platform.checkScreenViewIsShowing())
                {
                    Platform.closeScreenView();
                }
            }
        }
    }

}
