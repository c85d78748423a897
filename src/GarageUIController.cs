/*
 * Drives the garage screen: browsing motors with next/before, buying a locked motor, and an
 * upgrade mode that raises per-stat levels paid for with coins kept in FileData.
 * GarageUIBtnsOnClick dispatches on the clicked object's name. displayThisMotor rebuilds the
 * arrows, buy button, Add buttons, 3D model, bars and prices for displayMotorIndex.
 * displayGarageCommon returns from upgrade state (state 1) to browse state (state 0). Pending
 * upgrade steps live in levelProgessExtra and are cleared after each purchase. Update animates the
 * stat bars and a coin counter by linear interpolation over Time.time, using start, end and time
 * fields set by setLevelProgress and displayCostCoinChange.
 */
using UnityEngine;

public class GarageUIController : FadeInOrOut {
    public MainUIController mainUI;
    public LevelUIController LevelUi;
    public GarageMotorLevelUp garageMotorLevelUp;

    public GameObject up;

    public GameObject left;
    public UIButton upgradePic;
    public UIButton ok_nextPic;

    public UILabel upgradeText;
    public UILabel ok_nextText;

    public UILabel motorDestribeText;

    public GameObject motorBuyBtn;
    public UILabel motorCostText;

    public GameObject leftMotorPic;
    public GameObject rightMotorPic;

    public GameObject rotateMotorCtrl;

    public Transform motorInitTran;
    public Transform motorParentTran;
    public GameObject motorObj;

    public bool isStartRotateMotor;
    public bool isDiaplay;

    public float startRotateMotorTime;

    public bool isStopRotateMotor;

    public float rotateAngle;
    public float taragRotateAngle;

    public float startCoin;
    public float endCoin;
    public float nowCoin;
    public float coinChangeTime;
    public float coinChangeAllTime;

    public UIButton[] levelUp;

    public UISprite[] levelProgress;

    public UISprite[] levelProgressBackground;

    /// <summary>
    /// Starts at -1 until displayGarageCommon copies GameData.motorIndex into it; next and before
    /// keep it within 0..MOTOR_ALL_NUMBER-1.
    /// </summary>
    public int displayMotorIndex = -1;
    /// <summary>
    /// Index of the model currently held in motorObj; CreateMotor compares against it so the same
    /// model is not rebuilt.
    /// </summary>
    public int preDisplayMotorIndex = -1;

    private float ownRotateAngle = 12f;//转一圈12s

    /// <summary>
    /// Per-stat bar animation: Update moves nowLevelProgress from start to end over
    /// levelProgressAllTime seconds, counted from levelProgressChangeTime. An all-time of 0 means
    /// the bar is idle.
    /// </summary>
    public float[] startLevelProgress = new float[AdjustData.MOTOR_ALL_NUMBER];
    public float[] nowLevelProgress = new float[AdjustData.MOTOR_ALL_NUMBER];
    public float[] endLevelProgress = new float[AdjustData.MOTOR_ALL_NUMBER];
    public float[] levelProgressChangeTime = new float[AdjustData.MOTOR_ALL_NUMBER];
    public float[] levelProgressAllTime = new float[AdjustData.MOTOR_ALL_NUMBER];

    public UILabel levelRetryCountText;

    /// <summary>
    /// Bar animation rate in fill fraction per second; setLevelProgress divides the distance by it,
    /// so a change of 0.4 takes 0.5 s.
    /// </summary>
    private float speed = 0.8f;

    /// <summary>
    /// Pending level steps per stat on top of the saved level, passed to garageMotorLevelUp for
    /// cost, cap and percent queries. Reset to 0 after a purchase or on return to browse mode.
    /// </summary>
    public int[] levelProgessExtra = new int[AdjustData.MOTOR_ALL_NUMBER];

    /// <summary>
    /// Batched cost that accountCost charges on top of the clicked stat's price; glusThisLevel
    /// lowers it step by step.
    /// </summary>
    public int levelUpAllCost = 0;

    /// <summary>
    /// 0 when the garage was opened from the main screen, any other value when opened from the
    /// level screen; Exit and Escape return to the matching screen.
    /// </summary>
    public int index;
    /// <summary>
    /// Turned on by setDisplayTrue only after the fade-in time, so Escape is ignored while the
    /// screen fades in.
    /// </summary>
    public bool isDisplay = false;

    private int smallRetryCount;
    private int bigRetryCount;

    public int state = 0;//0 浏览 1升级 

    public UILabel suduText;
    public UILabel jiasuText;
    public UILabel minjieText;
    public UILabel wendingText;

    /// <summary>
    /// Per-stat prices charged by accountCost, selected by its dianji argument 0 to 3.
    /// </summary>
    public int sudu;
    public int jiasu;
    public int minjie;
    public int wending;
    public UIButton Add1;
    public UIButton Add2;
    public UIButton Add3;
    public UIButton Add4;
    public GameObject[] Addjinbi;

    public UILabel[] label_upneedCoin;

    /// <summary>
    /// Assigned in Start, not Awake, so scripts that read it before this object's Start has run do
    /// not get this instance.
    /// </summary>
    public static GarageUIController instance;

    public int c = 0;

    public string _contents = "";
    public string _contents1 = "";
    public string _contents2 = "";
    public string _contents3 = "";

    public int shuxing0 = 0;
    public int max0 = 0;

    public int shuxing1 = 0;
    public int max1 = 0;

    public int shuxing2 = 0;
    public int max2 = 0;

    public int shuxing3 = 0;
    public int max3 = 0;

    public int shuxing4 = 0;
    public int max4 = 0;

    /// <summary>
    /// PlayerPrefs.GetInt yields 0 for any key that has never been written, so a fresh install
    /// starts with all these values at 0.
    /// </summary>
    void Awake() {      

        shuxing0 = PlayerPrefs.GetInt("shuxing0");
        max0 = PlayerPrefs.GetInt("max0");

        shuxing1 = PlayerPrefs.GetInt("shuxing1");
        max1 = PlayerPrefs.GetInt("max1");

        shuxing2 = PlayerPrefs.GetInt("shuxing2");
        max2 = PlayerPrefs.GetInt("max2");

        shuxing3 = PlayerPrefs.GetInt("shuxing3");
        max3 = PlayerPrefs.GetInt("max3");

    }
    /// <summary>
    /// Reads two retry counts from column 25 of the first two lines of the motorProperty text
    /// asset. It then enables the four Add colliders; displayThisMotor later turns them off again
    /// for motors that are not bought.
    /// </summary>
    void Start() {
        instance = this;
        TextAsset propertyAsset = Resources.Load("Motor/data/motorProperty") as TextAsset;
        string[] lines = propertyAsset.text.Split(GlobalDefine.Seperator_Para_Array);

        string[] motorLowData = lines[0].Split(GlobalDefine.Seperator_Part_Array);
        smallRetryCount = (int)Func.parseStr(motorLowData[25]);
        motorLowData = lines[1].Split(GlobalDefine.Seperator_Part_Array);
        bigRetryCount = (int)Func.parseStr(motorLowData[25]);

        Add1.GetComponent<BoxCollider>().enabled = true;
        Add2.GetComponent<BoxCollider>().enabled = true;
        Add3.GetComponent<BoxCollider>().enabled = true;
        Add4.GetComponent<BoxCollider>().enabled = true;

        // Defaults to 1 when the key has never been saved.
        c = PlayerPrefs.GetInt("cunchu", 1);
    }

    /// <summary>
    /// Button names carry the stat number counted from 1: "Add3" and "Reduce3" both map to level
    /// index 2. The button sound at the end plays for every click, including clicks that changed
    /// nothing.
    /// </summary>
    public void GarageUIBtnsOnClick(GameObject obj) {
        if (obj.name.Contains("Add")) {
            int level = int.Parse(obj.name.Replace("Add", string.Empty));
            level--;
            // An Add press spends coins at once through UpgradeCost, and only while the stat is
            // still below its cap.
            if (garageMotorLevelUp.isThisLevelCanLevelUp(level, levelProgessExtra[level])) {
                UpgradeCost(level);
            }
        } else if (obj.name.Contains("Reduce")) {
            int level = int.Parse(obj.name.Replace("Reduce", string.Empty));
            level--;
            // Reduce does nothing when the stat has no pending steps, so levelProgessExtra is not
            // driven below 0 from here.
            if (levelProgessExtra[level] != 0) {
                glusThisLevel(level);
            }
        } else {
            switch (obj.name) {
                // In upgrade mode Exit first falls back to browse mode; in browse mode it leaves
                // the garage for the screen chosen by index.
                case "Exit":
                    if (state != 0) {
                        unDisplayUpgrade();
                    } else {
                        if (index != 0) {
                            unDisplayGarage();
                            LevelUi.displayLevel();
                        } else {
                            if (FileData.isMotorBuy(displayMotorIndex)) {
                                displayUpgrage();
                            }
                            unDisplayGarage();
                            mainUI.displayMain();
                        }

                    }
                    break;
                case "next":
                    // At the last motor next does nothing, and at motor 0 before does nothing; in
                    // those cases motorBoomChoice is not called either.
                    if (displayMotorIndex < AdjustData.MOTOR_ALL_NUMBER - 1) {
                        displayMotorIndex++;
                        displayThisMotor();
                        mainUI.myAudio.motorBoomChoice(displayMotorIndex);
                    }
                    break;
                case "before":
                    if (displayMotorIndex > 0) {
                        displayMotorIndex--;
                        displayThisMotor();
                        mainUI.myAudio.motorBoomChoice(displayMotorIndex);
                    }
                    break;
                // Toggles between browse and upgrade mode; upgrade mode opens only for a motor
                // that FileData reports as bought.
                case "upgrade":
                    if (state != 0) {
                        unDisplayUpgrade();                         
                    } else {
                        if (FileData.isMotorBuy(displayMotorIndex)) {
                            displayUpgrage();
                        }
                    }
                    break;
                case "next_ok":
                    Application.LoadLevel(1);
                    break;
                case "BuyBtn":
                    buyMotor();
                    break;
                default:
                    break;
            }
        }
        mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
    }

    void Update() {
        // Escape mirrors Exit. It is skipped until the fade-in has finished and while
        // CommonClickUI has a purchase in progress.
        if (isDisplay && Input.GetKeyDown(KeyCode.Escape) && !CommonClickUI.instance.isPurchase) {
            if (state == 0) {
                if (index == 0) {
                    unDisplayGarage();
                    mainUI.displayMain();
                } else {
                    unDisplayGarage();
                    LevelUi.displayLevel();
                }
            } else {
                
                unDisplayUpgrade();
            }

        }

        // Only the first MOTOR_ALL_NUMBER - 1 bars are animated, matching the loops in
        // setLevelProgress. For example, with start 0.2, end 0.6 and 0.5 s total, 0.25 s in gives
        // 0.4 and a width of (int)(128*0.4) = 51.
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
            if (levelProgressAllTime[i] != 0) {
                if (Time.time - levelProgressChangeTime[i] < levelProgressAllTime[i]) {
                    nowLevelProgress[i] = startLevelProgress[i] + (endLevelProgress[i] - startLevelProgress[i]) * (Time.time - levelProgressChangeTime[i]) / levelProgressAllTime[i];
                } else {
                    // Zeroing the duration marks the bar idle, and the bar snaps to its target so
                    // the last frame is never short of it.
                    levelProgressAllTime[i] = 0;
                    nowLevelProgress[i] = endLevelProgress[i];
                }
                levelProgress[i].width = (int)(128f * nowLevelProgress[i]);
            }
        }
        // The coin counter animates the same way but is truncated to whole numbers and clamped at
        // 0. The number-add sound started in displayCostCoinChange is stopped when the animation
        // ends.
        if (coinChangeAllTime != 0) {
            if (Time.time - coinChangeTime < coinChangeAllTime) {
                nowCoin = startCoin + (endCoin - startCoin) * (Time.time - coinChangeTime) / coinChangeAllTime;
                nowCoin = (int)nowCoin;
            } else {
                coinChangeAllTime = 0;
                nowCoin = endCoin;
                nowCoin = (int)nowCoin;
                mainUI.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
            }
            if (nowCoin < 0)
                nowCoin = 0;
        }
    }

    //升级按钮
    private void SetNeedCoin(int level, bool isAdd) {
        // While the stat can still rise, the label shows the price of the next step and the coin
        // icon is shown; at the cap the label reads MAX and the icon is hidden.
        if (garageMotorLevelUp.isThisLevelCanLevelUp(level, levelProgessExtra[level])) {
            //isAdd=true,为加号，需要为加升级后的花费金币，为false,是减号，需要为减升级后的花费金币   
            int cost = garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]);
            label_upneedCoin[level].text = "" + cost;
            Addjinbi[level].gameObject.SetActive(true);
        } else {
            //满级,显示MAX
            label_upneedCoin[level].text = "MAX";
            Addjinbi[level].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The price is read before the step is added, so it is the cost of going from the current
    /// pending count to the next. After paying, the raised level is saved for GameData.motorIndex
    /// and all pending steps are cleared. When coins fall short, nothing changes.
    /// </summary>
    private void UpgradeCost(int level) {
        int addProgress = garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]);
        if (FileData.coinCount >= addProgress) {
            FileData.coinCount -= addProgress;
            FileData.saveCoin();
            addLevelUpThisLevel(level);
            FileData.levelMotor(GameData.motorIndex, level, levelProgessExtra[level]);
            SetNeedCoin(level, true);
            garageMotorLevelUp.reset();

            // Clears five fixed slots, so levelProgessExtra must have at least five entries.
            levelProgessExtra[0] = levelProgessExtra[1] = levelProgessExtra[2] = levelProgessExtra[3] = levelProgessExtra[4] = 0;
            CommonClickUI.instance.display();
        } else {

        }
    }

    /// <summary>
    /// dianji picks the stat price added to the batched cost: 0 sudu, 1 jiasu, 2 minjie, 3 wending;
    /// any other value adds nothing. For example, coinCount 500, levelUpAllCost 100, dianji 1 and
    /// jiasu 150 need 250 and leave 250. On a shortfall the store is shown instead.
    /// </summary>
    public void accountCost(int dianji) {
        //dianji=0,速度，也就是level=0

        if (FileData.coinCount >= levelUpAllCost + (dianji == 0 ? sudu : dianji == 1 ? jiasu : dianji == 2 ? minjie : dianji == 3 ? wending : 0)) {
            // The batched levelUpAllCost is taken first and the clicked stat's price after it.
            // Both come out of coinCount, which the check above says covers them.
            FileData.coinCount -= levelUpAllCost;

            if (dianji == 0) {
                FileData.coinCount -= sudu;
                FileData.saveCoin();
            }
            if (dianji == 1) {
                FileData.coinCount -= jiasu;
                FileData.saveCoin();
            }
            if (dianji == 2) {
                FileData.coinCount -= minjie;
                FileData.saveCoin();
            }
            if (dianji == 3) {
                FileData.coinCount -= wending;
                FileData.saveCoin();
            }

            FileData.saveCoin();
            // Saves the pending level of every stat, including stats with no pending steps, before
            // the steps are cleared below.
            for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
                FileData.levelMotor(GameData.motorIndex, i, levelProgessExtra[i]);
            }
            // Animates the displayed counter from its current value down to 0, matching the
            // batched cost being cleared.
            displayCostCoinChange(levelUpAllCost, 0);
            levelUpAllCost = 0;
            garageMotorLevelUp.reset();
            levelProgessExtra[0] = levelProgessExtra[1] = levelProgessExtra[2] = levelProgessExtra[3] = levelProgessExtra[4] = 0;
            displayLevelUpPic();
            setLevelProgress();
            CommonClickUI.instance.GarageDisPlay();
        } else {
            CommonClickUI.instance.ShowStoreUI();
        }
    }

    /// <summary>
    /// Adds one pending step and refreshes the button sprites and bar targets; it charges no coins
    /// itself.
    /// </summary>
    public void addLevelUpThisLevel(int level) {
        levelProgessExtra[level]++;
        displayLevelUpPic();
        setLevelProgress();
    }

    /// <summary>
    /// Buys the motor on show at motorBuyCost for its index. It saves coins and ownership, then
    /// redraws so the buy button gives way to the upgrade controls.
    /// </summary>
    public void buyMotor() {
        int cost = garageMotorLevelUp.motorBuyCost[displayMotorIndex];
        if (FileData.coinCount >= cost) {
            if (displayMotorIndex == 2) {
                // Buying motor 2 also moves the saved loading time back by limitDay + 1 days,
                // saves it and hands the same time to the carnival screen.
                System.DateTime dataTime = System.DateTime.Parse(FileData.loadingTime).AddDays(-(AdjustData.limitDay + 1));       //Parse用于将字段串形式的日期型数据转换为内部格式的日期型数据
                FileData.loadingTime = dataTime.ToString();                                 //内部格式的日期型数据再转换为字段串形式的日期型数据
                FileData.saveLoadTime();
                mainUI.CarnivalUI.loadTime = dataTime;
            }
            FileData.coinCount -= cost;
            FileData.saveCoin();
            FileData.getMotor(displayMotorIndex);
            displayThisMotor();
            CommonClickUI.instance.GarageDisPlay();
            mainUI.myAudio.motorBoomChoice(GameData.motorIndex);
        } else {
            CommonClickUI.instance.ShowStoreUI();
        }
    }

    /// <summary>
    /// Starts a 0.5 s counter animation from the value shown now to the now argument. The rising
    /// sound plays only when the target is not below the current value.
    /// </summary>
    public void displayCostCoinChange(float before, float now) {
        startCoin = nowCoin;
        endCoin = now;
        coinChangeTime = Time.time;
        coinChangeAllTime = 0.5f;
        if (endCoin >= startCoin) {
            mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
        }
    }

    /// <summary>
    /// Order matters here. displayGarageCommon resets the view to GameData.motorIndex, and then a
    /// nonzero garageIsNew, when opened from the main screen, overrides which motor is shown.
    /// isDisplay turns on only after the fade time, through Invoke.
    /// </summary>
    public void displayGarage(int index) {
        gameObject.SetActive(true);
        this.index = index;
        setCommonUI();
        garageMotorLevelUp.reset();
        displayGarageCommon();
        FadeIn();
        Invoke("setDisplayTrue", GetFadeTime());
        if (FileData.garageIsNew != 0 && index == 0) {
            displayMotorIndex = FileData.garageIsNew;
            displayThisMotor();
        }
        mainUI.myAudio.motorBoomChoice(displayMotorIndex);
    }

    /// <summary>
    /// Returns to browse mode: hides the paired raise and lower buttons, clears pending steps and
    /// the batched cost, and shows GameData.motorIndex.
    /// </summary>
    public void displayGarageCommon() {
        left.SetActive(true);
        ok_nextText.text = "PLAY";
        upgradeText.text = "UPGRADE";
        motorDestribeText.gameObject.SetActive(false);

        string val = garageMotorLevelUp.motorDestribeStr[GameData.motorIndex];
        if (val.IndexOf('+') == -1) {
            motorDestribeText.text = val;
        } else {
            // A '+' splits the description into two indented lines, and the part after '+' drops
            // its last character. For example, "Fast+Light;" has length 11 with '+' at 4, so
            // Substring(5, 5) gives "Fast" and "Light".
            motorDestribeText.text = val.Substring(0, val.IndexOf('+')) + "\n               " + val.Substring(val.IndexOf('+') + 1, val.Length - 2 - val.IndexOf('+'));
        }
        // levelUp holds two buttons per stat, so (MOTOR_ALL_NUMBER - 1) * 2 entries are used.
        for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++) {
            levelUp[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
            nowLevelProgress[i] = 0;
            levelProgessExtra[i] = 0;
        }

        state = 0;
        levelUpAllCost = 0;
        setLevelProgress();
        displayMotorIndex = GameData.motorIndex;
        displayThisMotor();
    }

    /// <summary>
    /// Even slots are the raise buttons and odd slots the lower buttons. Raise changes sprite once
    /// the stat reaches its cap, and lower changes sprite once pending steps exist.
    /// </summary>
    public void displayLevelUpPic() {
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
            if (garageMotorLevelUp.isThisLevelCanLevelUp(i, levelProgessExtra[i])) {
                levelUp[i * 2].normalSprite = "80001";
            } else {
                levelUp[i * 2].normalSprite = "80006";
            }

            if (levelProgessExtra[i] == 0) {
                levelUp[i * 2 + 1].normalSprite = "80003";
            } else {
                levelUp[i * 2 + 1].normalSprite = "80002";
            }
        }
    }

    /// <summary>
    /// Each reset bar then animates up from 0 through setLevelProgress. FileData.chooseMotor is
    /// also called, so browsing changes the chosen motor and not only the view.
    /// </summary>
    public void displayThisMotor() {
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
            nowLevelProgress[i] = 0;
        }
        // Motor 0 hides the left arrow and the last motor hides the right one; the other arrow is
        // shown, so the arrow hidden at an end comes back whichever motor is shown next.
        if (displayMotorIndex == 0) {
            leftMotorPic.gameObject.SetActive(false);
            rightMotorPic.gameObject.SetActive(true);
        } else if (displayMotorIndex == AdjustData.MOTOR_ALL_NUMBER - 1) {
            rightMotorPic.gameObject.SetActive(false);
            leftMotorPic.gameObject.SetActive(true);
        } else {
            leftMotorPic.gameObject.SetActive(true);
            rightMotorPic.gameObject.SetActive(true);
        }

        // Must be set before changeMotor, displayLevelUpPic and setLevelProgress, which read level
        // data through garageMotorLevelUp.
        garageMotorLevelUp.motorNowIndex = displayMotorIndex;
        if (FileData.isMotorBuy(displayMotorIndex)) {
            rotateMotorCtrl.SetActive(true);
            motorBuyBtn.gameObject.SetActive(false);
            upgradePic.normalSprite = "10006";
            ok_nextPic.normalSprite = "10006";
            Add1.normalSprite = "anniu2";
            Add2.normalSprite = "anniu2";
            Add3.normalSprite = "anniu2";
            Add4.normalSprite = "anniu2";
            Add1.GetComponent<BoxCollider>().enabled = true;
            Add2.GetComponent<BoxCollider>().enabled = true;
            Add3.GetComponent<BoxCollider>().enabled = true;
            Add4.GetComponent<BoxCollider>().enabled = true;
        } else {
            rotateMotorCtrl.SetActive(false);
            motorCostText.text = garageMotorLevelUp.motorBuyCost[displayMotorIndex] + "";
            motorBuyBtn.gameObject.SetActive(true);
            upgradePic.normalSprite = "20002";
            ok_nextPic.normalSprite = "20002";

            Add1.normalSprite = "20002";
            Add2.normalSprite = "20002";
            Add3.normalSprite = "20002";
            Add4.normalSprite = "20002";
            // With the colliders disabled, the raise buttons of a motor that is not owned take no
            // clicks.
            Add1.GetComponent<BoxCollider>().enabled = false;
            Add2.GetComponent<BoxCollider>().enabled = false;
            Add3.GetComponent<BoxCollider>().enabled = false;
            Add4.GetComponent<BoxCollider>().enabled = false;
        }
        CreateMotor(displayMotorIndex);
        FileData.chooseMotor(displayMotorIndex);
        garageMotorLevelUp.changeMotor(displayMotorIndex);
        displayLevelUpPic();
        setLevelProgress();
        string val = garageMotorLevelUp.motorDestribeStr[displayMotorIndex];
        if (val.IndexOf('+') == -1) {
            motorDestribeText.text = val;
        } else {
            motorDestribeText.text = val.Substring(0, val.IndexOf('+')) + "\n               " + val.Substring(val.IndexOf('+') + 1, val.Length - 2 - val.IndexOf('+'));
        }

        // Four price labels, one for each stat that has a raise button.
        for (int i = 0; i < 4; i++) {
            SetNeedCoin(i, false);
        }
    }

    /// <summary>
    /// Enters upgrade mode (state 1). The counter is set to 0 so that a later displayCostCoinChange
    /// animates from 0.
    /// </summary>
    public void displayUpgrage() {
        left.SetActive(false);
        upgradeText.text = "CANCEL";
        motorDestribeText.gameObject.SetActive(false);
        for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++) {
            levelUp[i].gameObject.SetActive(true);
        }
        displayLevelUpPic();
        state = 1;
        nowCoin = 0;
    }

    /// <summary>
    /// Reuses the existing CommonClickUI object when there is one, otherwise loads it from
    /// Resources, then parents it under up at a fixed offset.
    /// </summary>
    public void setCommonUI() {
        GameObject go;
        if (CommonClickUI.instance != null) {
            go = CommonClickUI.instance.gameObject;
            CommonClickUI.instance.GarageDisPlay();
        } else {
            go = Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
        }
        go.transform.parent = up.transform;
        go.transform.localPosition = new Vector3(-1.4f, 0, 0);
        go.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The price is read after the decrement, so it is the price of the step just removed. For
    /// example, going from 2 pending to 1 subtracts levelUpThisLevelCost(level, 1).
    /// </summary>
    public void glusThisLevel(int level) {
        levelProgessExtra[level]--;
        displayCostCoinChange(levelUpAllCost, levelUpAllCost - garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]));
        levelUpAllCost -= garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]);
        displayLevelUpPic();
        setLevelProgress();
    }

    /// <summary>
    /// Instantiates Motor/motor{indx} only when the index changes or the previous model is gone.
    /// DestroyImmediate removes the old model within the same frame, before the new one is placed.
    /// </summary>
    public void CreateMotor(int indx) {
        if (preDisplayMotorIndex != indx) {
            if (motorObj != null) {
                DestroyImmediate(motorObj);
            }
            motorObj = Instantiate(Func.resourceLoad("Motor/motor" + indx)) as GameObject;

            motorObj.transform.parent = motorParentTran;
            InitCreateMotorPos();
            preDisplayMotorIndex = indx;
        } else {
            if (motorObj == null) {
                motorObj = Instantiate(Func.resourceLoad("Motor/motor" + indx)) as GameObject;
                motorObj.transform.parent = motorParentTran;
                InitCreateMotorPos();
                preDisplayMotorIndex = indx;
            }
        }
    }

    private void InitCreateMotorPos() {
        motorObj.transform.localPosition = new Vector3(0, 0.21f, 0);
        motorObj.transform.localRotation = Quaternion.identity;
        motorObj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
    }

    public void setDisplayTrue() {
        isDisplay = true;
    }

    /// <summary>
    /// Each bar starts from its current fill toward the percent for saved plus pending levels,
    /// timed by speed. The background width is the cap percent of 128 plus 2, and its parent is
    /// moved to centre it in a 150-wide slot: 0.5 gives width 66 and x = 42.
    /// </summary>
    public void setLevelProgress() {
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
            float val = garageMotorLevelUp.getThisLevelPercent(i, levelProgessExtra[i]);
            startLevelProgress[i] = nowLevelProgress[i];
            endLevelProgress[i] = val;
            levelProgressChangeTime[i] = Time.time;
            levelProgressAllTime[i] = Mathf.Abs((endLevelProgress[i] - startLevelProgress[i]) / speed);
        }
        levelRetryCountText.text = (garageMotorLevelUp.motorNowIndex + 4) + "";
          
        
        for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
            float val = garageMotorLevelUp.getThisLevelAllPercent(i);
            levelProgressBackground[i].width = (int)(128f * val) + 2;

            Vector3 progressBackParentPos = levelProgressBackground[i].transform.parent.transform.localPosition;
            float progressBackParentPosx = (150 - levelProgressBackground[i].width) / 2f;
            levelProgressBackground[i].transform.parent.transform.localPosition = new Vector3(progressBackParentPosx, progressBackParentPos.y, progressBackParentPos.z);
        }
    }

    /// <summary>
    /// FileData.setGameData runs before GameData.motorIndex is read back into displayMotorIndex and
    /// index.
    /// </summary>
    public void unDisplayGarage() {
        gameObject.SetActive(false);
        isDisplay = false;
        FileData.setGameData();
        displayMotorIndex = GameData.motorIndex;
        index = displayMotorIndex;//当前摩托车成为可显示摩托车的序号
    }

    public void unDisplayUpgrade() {
        displayGarageCommon();
    }

}
