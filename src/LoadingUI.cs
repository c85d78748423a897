/*
 * Drives the loading screen shown between the level chooser, the garage and gameplay.
 * displyLoading picks a layout by index (mission list, tips, full-screen map art, or bare) and
 * then either waits for the player's buttons or starts a scene load through invokeLoad, which
 * swaps scenes or resets the running game in place. The exit and next buttons built in
 * findTransform lead back to the level chooser or on to the garage, and both close the screen
 * through unDisplayLoading, which reads the desert field to decide how much to hide. All button
 * and Escape handling is skipped while the shared common UI reports a purchase in progress.
 */
using UnityEngine;
using System;

public class LoadingUI : BaseUILogic
{
    public Controler controler;

    public MainUI mainUi;
    public ChooseLevelDisplay chooseLevelDisplay;
    public GarageDisplayUI garageDisplayUi;
    public CT_Mission ct_mission;

    /// <summary>
    /// Bit mask read from FileData for the current map, where a set bit i means mission i is
    /// complete.
    /// </summary>
    public int situation;
    /// <summary>
    /// One 0 or 1 per mission, unpacked from situation by checkMission.
    /// </summary>
    public int[] completeSituation = new int[3];

    public const int LEVEL = 0;
    /// <summary>
    /// Passed to displayGarage when the next button leaves this screen.
    /// </summary>
    public const int GARAGE = 1;

    public GameObject up;
    public GameObject down;
    public GameObject right;
    public GameObject exitPic;
    public GameObject nextPic;
    public GameObject loading;
    public GameObject background;
    public UITexture isAllScreenBackground;
    public GameObject rightTipsBackground;
    public GameObject rightBackground;
    public GameObject rightMission;
    public UITexture levelMap;
    public UILabel levelName;
    public UILabel[] missionText = new UILabel[3];
    public UILabel[] tipsText = new UILabel[2];

    public UISprite[] missionIsDone = new UISprite[3];

    public GameObject commonClickObj;
    public CommonClickUI commonClickUI;

    public ClickButton exitButton;
    public ClickButton nextButton;

    /// <summary>
    /// Nine textures, and getMapPic folds every map index into slots 0 to 8 of this array.
    /// </summary>
    public Texture[] levelMapPic = new Texture[9];
    /// <summary>
    /// Set to 0 by the exit paths and 1 by the next path just before unDisplayLoading, which hides
    /// the background only for 1.
    /// </summary>
    public int desert;

    /// <summary>
    /// Gates the Escape handler in Update; it turns on 0.2 s after layout 0 is shown and off in
    /// unDisplayLoading.
    /// </summary>
    public bool isDisplay;

    public void animationDisplay()
    {
        up.animation.Play("UpAppear");
        down.animation.Play("DownAppear");
    }
    public void checkMission()
    {
        // Reads the mask for the map chosen in GameData and splits its low three bits, so
        // situation 5 (binary 101) gives completeSituation {1, 0, 1}.
        situation = FileData.smallMapSituation[GameData.bigMapIndex,GameData.smallMapIndex];
        for(int i=0;i<3;i++)
        {
            if((situation&(1<<i))!=0)
            {
                completeSituation[i]=1;
            }
            else
            {
                completeSituation[i]=0;
            }
        }
    }
    public void commonBigButtonSet(BaseButton baseButton)
    {
        commonPauseButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }

    public override void commonDragButton(BaseButton obj)
    {

    }
    public override void commonLeaveButton(BaseButton obj)
    {
        // Skipped while a purchase dialog is open, so the button keeps its pressed pose until the
        // dialog closes.
        if (!commonClickUI.isPurchase)
        {
            obj.animation.Play(obj.unPressAnimationStr);
        }
    }
    public void commonSmallButtonSet(BaseButton baseButton)
    {
        commonCubeButtonAnimationSet(baseButton);
        commonClickButtonDelegateSet(baseButton);
    }
    public override void commonTapButton(BaseButton obj)
    {
        if (!commonClickUI.isPurchase)
        {
            // Hides the platform view that layout 0 opened before moving on.
            Platform.hideFreatureView();
            switch (obj.sign)
            {
                case UiSign.LOADING_EXIT:
                    // desert must be set before unDisplayLoading, which reads it.
                    desert = 0;
                    chooseLevelDisplay.displayLevel();
                    unDisplayLoading();
                    break;
                case UiSign.LOADING_NEXT:
                    desert = 1;
                    garageDisplayUi.displayGarage(GARAGE);
                    unDisplayLoading();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Always returns true; the press animation is restarted only when it is not already playing,
    /// so repeated touches do not rewind it.
    /// </summary>
    public override bool commonTouchButton(BaseButton obj)
    {
        if (!commonClickUI.isPurchase)
        {
            if (!obj.animation.IsPlaying(obj.pressAnimationStr))
            {
                obj.animation.Play(obj.pressAnimationStr);
            }
            switch (obj.sign)
            {
                case UiSign.LOADING_EXIT:
                    mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                    break;
                case UiSign.LOADING_NEXT:
                    mainUi.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
                    break;
                default:
                    break;
            }
        }
        return true;
    }
    public void displayMissionUI()
    {
        // Refreshes completeSituation first so the icons match the saved mask of the current map.
        checkMission();
        for (int i = 0; i < 3; i++)
        {
            missionIsDone[i].gameObject.SetActive(true);
            missionText[i].gameObject.SetActive(true);
            // Incomplete missions get sprite "20006" and completed ones "20003".
            if (completeSituation[i] == 0)
            {
                missionIsDone[i].spriteName = "20006";
            }
            else
            {
                missionIsDone[i].spriteName = "20003";
            }
            // Descriptions come from ct_mission, which displyLoading initializes before calling
            // this.
            missionText[i].text = ct_mission.missionDestribe[i];
        }
    }
    public void displayTipsUI()
    {
        // Tip indices are taken from Tips.tipOne and Tips.tipTwo, and each line gets a "1." or
        // "2." prefix.
        tipsText[0].text = "1."+Tips.tipsArray[Tips.tipOne];
        tipsText[1].text = "2."+Tips.tipsArray[Tips.tipTwo];
        tipsText[0].gameObject.SetActive(true);
        tipsText[1].gameObject.SetActive(true);
    }
    /// <summary>
    /// index 0 shows the pre-level mission screen and waits for input; 1, 3 and 4 show a layout and
    /// load after 0.2 s; 2 loads at once with the panels hidden; any other index loads scene 2
    /// directly.
    /// </summary>
    public void displyLoading(int index)
    {
        this.gameObject.SetActive(true);
        ct_mission.init();
        // Layout 0 is the only one that shows the common UI, the up and down bars and the platform
        // view, and it does not load anything by itself.
        if (index == 0)
        {
            Platform.showFreatureView(1);
            commonClickObj.SetActive(true);
            commonClickUI.display();
            up.SetActive(true);
            down.SetActive(true);
            right.SetActive(true);
            rightTipsBackground.SetActive(false);
            rightMission.gameObject.SetActive(true);

            loading.gameObject.SetActive(false);
            background.gameObject.SetActive(false);
            isAllScreenBackground.gameObject.SetActive(false);

            animationDisplay();
            right.animation.Play("RightAppear");
            displayMissionUI();
            
            levelMap.mainTexture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
            levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
            // Invoke calls by method name, so renaming setDisplayTrue silently breaks it; the
            // delay keeps Escape inactive until the panel has begun appearing.
            Invoke("setDisplayTrue", 0.2f);
        }
        else if (index == 1)
        {
            right.SetActive(true);
            loading.gameObject.SetActive(true);
            background.gameObject.SetActive(true);
            rightTipsBackground.SetActive(false);
            rightMission.gameObject.SetActive(true);
            right.animation.Play("RightAppear");
            isAllScreenBackground.gameObject.SetActive(false);
            // The mission rows are filled in this same frame, before the delayed invokeLoad runs.
            Invoke("invokeLoad", 0.2f);
            displayMissionUI();
            levelMap.mainTexture = getMapPic(GameData.bigMapIndex,GameData.smallMapIndex);
            levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
        }
        else if (index == 2)
        {
            // No panels are shown, so the load starts in the same call.
            right.SetActive(false);
            up.SetActive(false);
            down.SetActive(false);
            invokeLoad();
        }
        else if(index==3)
        {
            // Layout 3 shows the level map and two tips instead of the mission list.
            right.SetActive(true);
            loading.gameObject.SetActive(true);
            background.gameObject.SetActive(true);
            rightMission.gameObject.SetActive(false);
            right.animation.Play("RightAppear");
            Invoke("invokeLoad", 0.2f);
            levelMap.gameObject.SetActive(true);
           
            levelMap.mainTexture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
            levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
            displayTipsUI();
        }
        else if (index == 4)
        {
            right.SetActive(true);
            loading.gameObject.SetActive(true);
            background.gameObject.SetActive(true);
            right.animation.Play("RightAppear");
            Invoke("invokeLoad", 0.2f);
            // Layout 4 replaces the small level map with the full-screen texture and shows tips.
            isAllScreenBackground.gameObject.SetActive(true);
            isAllScreenBackground.mainTexture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
            rightMission.gameObject.SetActive(false);
            levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
            displayTipsUI();
        }
        else
        {
            // GameData.isAllScreen chooses between the full-screen art with tips and the framed
            // map with the mission list.
            if (GameData.isAllScreen)
            {
                right.SetActive(true);
                rightMission.gameObject.SetActive(false);
                up.SetActive(false);
                down.SetActive(false);
                loading.gameObject.SetActive(true);
                isAllScreenBackground.gameObject.SetActive(true);
                isAllScreenBackground.mainTexture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);

                levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
                displayTipsUI();
            }
            else
            {
                right.SetActive(true);
                rightTipsBackground.SetActive(false);
                up.SetActive(false);
                down.SetActive(false);
                loading.gameObject.SetActive(true);
                background.gameObject.SetActive(true);
                ct_mission.init();
                displayMissionUI();
                levelMap.mainTexture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);

                levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
            }
            // Loads synchronously here, with no Invoke delay, after the layout is set.
            Application.LoadLevel(2);
        }
    }
    public override void findTransform()
    {
        exitButton = exitPic.AddComponent<ClickButton>();
        // Widens the exit button's hit area by a strip scaled to the screen, so a screenScale of
        // (2, 2) gives Rect(0, -40, 120, 40); resetRect follows so the new area takes effect.
        exitButton.addExtarRect(new Rect(0, -20*GlobalDefine.screenScale.y, 60*GlobalDefine.screenScale.x, 20*GlobalDefine.screenScale.y));
        exitButton.resetRect();
        exitButton.sign = UiSign.LOADING_EXIT;
        commonSmallButtonSet(exitButton);

        nextButton = nextPic.AddComponent<ClickButton>();
        nextButton.sign = UiSign.LOADING_NEXT;
        commonBigButtonSet(nextButton);

        // The loading screen stays hidden until displyLoading activates it.
        this.gameObject.SetActive(false);
    }
    public void getCommonUI()
    {
        // The common UI prefab is instantiated only once and kept under the up bar, so it moves
        // and hides with that bar; it gets this screen's sign and a back reference.
        if (commonClickObj == null)
        {
            commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
            commonClickObj = Instantiate(commonClickObj) as GameObject;
            commonClickObj.transform.position = new Vector3(0, 0.08f, 0);
            commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
            commonClickObj.transform.parent = up.transform;
            commonClickUI.init();
            commonClickUI.setSign(UiSign.COMMON_UI_LOADING);
            commonClickUI.loadingUi = this;
        }
        commonClickUI.display();

        // Left inactive after display; layout 0 turns it back on.
        commonClickObj.SetActive(false);
    }
    /// <summary>
    /// Indices 0 to 5 map one to one, 6 to 8 share slot 6, 10 uses slot 8, and anything else, such
    /// as 9 or 11, uses slot 7.
    /// </summary>
    public Texture getMapPic(int big,int small)
    {
        int tempMapIndex = Func.getMapIndex(big, small);
        if (tempMapIndex < 6)
        {
            return levelMapPic[tempMapIndex];
        }
        else if (tempMapIndex >= 6 && tempMapIndex <= 8)
        {
            return levelMapPic[6];
        }
        else if (tempMapIndex == 10)
        {
            return levelMapPic[8];
        }
        else
        {
            return levelMapPic[7];
        }
    }
    /// <summary>
    /// With isRestartScene at 0, toggles between scenes 0 and 1: from scene 1 it loads 0, from any
    /// other scene it loads 1.
    /// </summary>
    public void invokeLoad()
    {
        if (GameData.isRestartScene == 0)
        {
            if (Application.loadedLevel == 1)
            {
                Application.LoadLevel(0);
                
            }
            else
            {
                Application.LoadLevel(1);
            }
        }
        else
        {
            // Restarting keeps the current scene: the game controller is reset and re-initialized,
            // and unused assets are freed before a forced garbage collection.
            controler.ct_game.reset();
            controler.ct_game.init();
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }
    /// <summary>
    /// Reads the saved mask directly and leaves completeSituation and the rows' active state
    /// untouched, so it only relabels rows that are already visible.
    /// </summary>
    public void resultDisplayMissionUI()
    {
        int situation = FileData.smallMapSituation[GameData.bigMapIndex, GameData.smallMapIndex];
        for (int i = 0; i < 3; i++)
        {
            if ((situation & (1 << i)) != 0)
            {
                missionIsDone[i].spriteName = "20003";
            }
            else
            {
                missionIsDone[i].spriteName = "20006";
            }
            missionText[i].text = ct_mission.missionDestribe[i];
        }
    }
    /// <summary>
    /// Shows the right panel with map and mission results, then plays the upgrade sound through the
    /// controller's audio.
    /// </summary>
    public void resultMissionDisplay()
    {
        ct_mission.init();
        right.SetActive(true);
        loading.gameObject.SetActive(true);
        background.gameObject.SetActive(true);
        rightTipsBackground.SetActive(false);
        right.animation.Play("RightAppear");
        levelMap.gameObject.SetActive(true);

        levelMap.mainTexture = getMapPic(GameData.bigMapIndex, GameData.smallMapIndex);
        levelName.text = AdjustData.smallMapDestribe[GameData.bigMapIndex];
        resultDisplayMissionUI();
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_UPGRADE);
    }
    public void setDisplayTrue()
    {
        isDisplay = true;
    }
 

    void Start()
    {
        GlobalDefine.init();
        ct_mission.init();
        // init() runs only when this object starts in scene 0; the common UI is created in every
        // scene.
        if(Application.loadedLevel==0)
        {
            init();
        }
        getCommonUI();
    }
    public void unDisplayLoading()
    {
        // Deactivates this object first; the up, down and right panels are separate objects and
        // are hidden or animated afterwards.
        this.gameObject.SetActive(false);
        if (desert == 0)
        {
            up.SetActive(false);
            down.SetActive(false);
            right.animation.Play("RightDisappear");
        }
        else
        {
            up.SetActive(false);
            down.SetActive(false);
            right.animation.Play("RightDisappear");
            background.gameObject.SetActive(false);
        }

        isDisplay = false;
    }

    void Update()
    {
        // Escape acts like the exit button, but only once isDisplay is set and no purchase is
        // open.
        if (isDisplay && Input.GetKeyDown(KeyCode.Escape) && !commonClickUI.isPurchase)
        {
            Platform.hideFreatureView();
            desert = 0;
            chooseLevelDisplay.displayLevel();
            unDisplayLoading();
        }
    }
}
