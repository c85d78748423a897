/*
 * Runs the in-race HUD. Touch-button presses, and keyboard keys off Android, become start and end
 * calls on the motor controller. Input is gated by the ready flag, a start delay, the fail and
 * over flags, the help overlay and the current tutorial step; in the tutorial, pressing the
 * expected button advances teachState. displayRoadMessage builds a progress strip by mapping the
 * world Z of the start, checkpoints, coins and end onto local X between roadStartPositionZ and
 * roadEndPositionZ, and displayBikerLocation moves a marker along it the same way. The timer,
 * lives and tip displays are updated by outside calls, some of them delayed through Invoke by a
 * tween's duration.
 */
using UnityEngine;

public class GameUIController : MonoBehaviour
{
    // static string
    private const string ACC = "Acc";
    private const string BRAKE = "Brake";
    private const string PITCH_UP = "PitchUp";
    private const string PITCH_DOWN = "PitchDown";
    private const string RAISE = "Raise";
    private const string PAUSE = "Pause";
    private const string FLAME_PUSH = "flamePush";
    private const string HELP = "Help";
    private const string SKIP = "SkipBtn";
    // control
    public Controler controler;
    public CT_Motor ct_motor;
    public CT_Biker ct_biker;
    public GameObject pauseButton;
    public UIEventListener brakeButton;
    public UIEventListener accButton;
    public UIEventListener raiseButton;
    public UIEventListener pitchUpButton;
    public UIEventListener pitchDownButton;
    /// <summary>
    /// Time.time when Start ran; Update ends the start delay 1.2 s after it.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Gates all input. Start sets it when GamingStorageData.isStartPlay is true, otherwise Update
    /// sets it once the game is ready and 1.2 s have passed; this class never sets it back to
    /// false.
    /// </summary>
    private bool isStart;
    /// <summary>
    /// Set by the Help click and cleared by pauseDisplayButton; while it is true, both the press
    /// and click handlers ignore every button.
    /// </summary>
    public bool isTeach;
    /// <summary>
    /// This class's copy of the tutorial step. teachDisplayUI sets it, and the Acc, Brake and pitch
    /// handlers advance it.
    /// </summary>
    public TeachUI.STATE teachState;
    public UITweener retryCountSign;
    public UILabel retryCount;
    public UILabel spendAllTime;
    public UITweener extraSpendTime;
    public UITweener reachPointTipsSign;
    public GameObject dieGray;
    public GameObject RoadAllObj;
    public GameObject checkPointBase;
    public GameObject[] checkPoint;
    public GameObject coinBase;
    public GameObject[] coin;
    public Transform nowPosition;
    private Transform startTran;
    private Transform endTran;
    /// <summary>
    /// Local X range of the progress strip (0 to 430). World Z between startTran and endTran is
    /// scaled onto it.
    /// </summary>
    private float roadStartPositionZ;
    private float roadEndPositionZ = 430;

    /// <summary>
    /// Last fraction of the maximum flame time seen by displayFlamePush.
    /// </summary>
    private float oldFlamePushPercent;

    /// <summary>
    /// Last whole second written to the timer label. It starts at -1 so that a first call at time 0
    /// still writes text.
    /// </summary>
    private int timeCount = -1;

    void Start()
    {
        // touch
        accButton.onPress += GameUIBtnOnPress;
        // All five touch buttons share GameUIBtnOnPress, which tells them apart by the
        // GameObject's name.
        brakeButton.onPress += GameUIBtnOnPress;
        raiseButton.onPress += GameUIBtnOnPress;
        pitchUpButton.onPress += GameUIBtnOnPress;
        pitchDownButton.onPress += GameUIBtnOnPress;
        startTime = Time.time;
        // If play had already started, the 1.2 s delay is skipped and input is live at once.
        if (GamingStorageData.isStartPlay)
            isStart = true;

        // With gravity control on, the pitch buttons are hidden; pauseDisplayButton and
        // teachDisplayUI apply the same rule.
        pitchUpButton.gameObject.SetActive(!GameData.isGravity);
        pitchDownButton.gameObject.SetActive(!GameData.isGravity);
    }

    void Update()
    {
        // Nothing runs until ct_game reports ready. The delay counts from Start, so if getting
        // ready takes longer than 1.2 s, isStart turns true on the first ready frame.
        if (controler.ct_game.isGetReady)
        {
            if (Time.time - startTime > 1.2f)
                isStart = true;

            // Keyboard controls serve only off Android; touch buttons go through GameUIBtnOnPress.
            // Each key releases its action in the frame it comes up, so a held touch button goes on.
            if (isStart && !GameData.isOver && !GameData.isFail && Application.platform != RuntimePlatform.Android)
            {
                if (Input.GetKey(KeyCode.W))
                {
                    ct_motor.startAcc();
                }
                else if (Input.GetKeyUp(KeyCode.W))
                {
                    ct_motor.endAcc();
                }
                if (Input.GetKey(KeyCode.S))
                {
                    ct_motor.startBrake();
                }
                else if (Input.GetKeyUp(KeyCode.S))
                {
                    ct_motor.endBrake();
                }
                if (Input.GetKey(KeyCode.A))
                {
                    ct_motor.startPitchUp();
                }
                else if (Input.GetKeyUp(KeyCode.A))
                {
                    ct_motor.endPitchUp();
                }
                if (Input.GetKey(KeyCode.D))
                {
                    ct_motor.startPitchDown();
                }
                else if (Input.GetKeyUp(KeyCode.D))
                {
                    ct_motor.endPitchDown();
                }
                // Space calls raise on every frame it is held, while the touch button calls it
                // once per press.
                if (Input.GetKey(KeyCode.Space))
                {
                    ct_motor.raise();
                }
                // While F2 is held, each frame sets the stored flame-push time to 3 and starts a
                // flame push.
                if (Input.GetKey(KeyCode.F2))
                {
                    GamingStorageData.flamePushTime = 3;
                    ct_motor.startFlamePush();
                }
            }
        }
    }

    // control button
    public void GameUIBtnOnPress(GameObject obj, bool isPress)
    {
        // Presses and releases alike are dropped before ready, during the start delay, while help
        // is open, or after a fail or finish. So an action started before one of these flags turns
        // on gets no end call from here.
        if ((!isStart) ||
            (isTeach) ||
            (GameData.isFail) ||
            (GameData.isOver) || (!controler.ct_game.isGetReady))
            return;

        // The click sound plays on press only, not on release.
        if (isPress)
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);

        switch (obj.name)
        {
            case ACC:
                // In the Acc step, a press finishes that step and moves to AccToBrake. The same
                // press then falls through and starts accelerating, because AccToBrake is not
                // among the blocked steps below.
                if ((GameData.isTeach) && (teachState == TeachUI.STATE.Acc) && (isPress))
                {
                    controler.teachUI.accEnd();
                    teachState = TeachUI.STATE.AccToBrake;
                }
                
                // In these steps acceleration is blocked for press and release alike, so endAcc is
                // not called from here.
                if (GameData.isTeach && teachState == TeachUI.STATE.Brake)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                if (isPress)
                    ct_motor.startAcc();
                else
                {
                    ct_motor.endAcc();
                }
                break;

            case BRAKE:
                // Brake is blocked in these steps before the Brake advance is checked. A press in
                // the Acc step therefore neither advances nor brakes.
                if (GameData.isTeach && teachState == TeachUI.STATE.Acc)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;
                if ((GameData.isTeach) && (teachState == TeachUI.STATE.Brake) && (isPress))
                {
                    controler.teachUI.brakeEnd();
                    teachState = TeachUI.STATE.BrakeToTitl;
                }
                

                if (isPress)
                    ct_motor.startBrake();
                else
                {
                    ct_motor.endBrake();
                }
                break;

            case PITCH_UP:
                // Either pitch button completes the Titl step, moving to TitlToNitroTips. The
                // press then goes on to pitch, since neither Titl nor TitlToNitroTips is blocked
                // for pitch.
                if ((GameData.isTeach) && (teachState == TeachUI.STATE.Titl) && (isPress))
                {
                    controler.teachUI.titlEnd();
                    teachState = TeachUI.STATE.TitlToNitroTips;
                }
                
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                if (isPress)
                    ct_motor.startPitchUp();
                else
                {
                    ct_motor.endPitchUp();
                }
                break;

            case PITCH_DOWN:
                if ((GameData.isTeach) && (teachState == TeachUI.STATE.Titl) && (isPress))
                {
                    controler.teachUI.titlEnd();
                    teachState = TeachUI.STATE.TitlToNitroTips;
                }
               
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                if (isPress)
                    ct_motor.startPitchDown();
                else
                {
                    ct_motor.endPitchDown();
                }
                break;

            case RAISE:
                if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Nitro)
                    break;
                // In the Handle step, a press calls handleEnd but leaves teachState unchanged; the
                // raise is then still applied, as Handle is checked before the block list below.
                if ((GameData.isTeach) && (teachState == TeachUI.STATE.Handle) && (isPress))
                {
                    controler.teachUI.handleEnd();
                }
                
                if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                    break;
                if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                    break;

                // Raise acts only on press; a release has no effect.
                if (isPress)
                    ct_motor.raise();
                break;
            case FLAME_PUSH:
                // Flame push is blocked in each listed step, including the transition steps. In
                // the Nitro step, a press calls NitroEnd without changing teachState, and a
                // release never does anything.
                if ((!GameData.isFail) && (!GameData.isOver))
                {
                    if (GameData.isTeach && teachState == TeachUI.STATE.Titl)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.TitlToNitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTipsToPoint)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.PointToNitro)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Handle)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
                        break;
                    if (GameData.isTeach && teachState == TeachUI.STATE.Point)
                        break;
                    if ((GameData.isTeach) && (teachState == TeachUI.STATE.Nitro) && (isPress))
                    {
                        controler.teachUI.NitroEnd();
                    }
                    
                    if (isPress)
                    {
                        ct_motor.startFlamePush();
                    }
                }
                break;
        }
    }

    public void GameUIBtnOnClick(GameObject obj)
    {
        // Clicks need the game ready, the start delay past and help closed. Once these hold, the
        // click sound plays for any name, even when the matching case does nothing.
        if ((controler.ct_game.isGetReady) && (!isTeach) && (isStart))
        {
            switch (obj.name)
            {
                case PAUSE:
                    // Pause sets HomeKey.handAd and asks RiseSdk to show the "custom" ad before
                    // anything else. This runs even in the tutorial or after a fail or finish,
                    // where no pause follows.
                    HomeKey.handAd = true;
                    RiseSdk.Instance.ShowAd("custom");
                    if (!GameData.isTeach)
                    {
                        if (!GameData.isFail && !GameData.isOver)
                        {
                            // pause
                            controler.ct_pause.pause();
                        }
                    }
                    break;
                case HELP:
                    // Help opens only outside the tutorial while the run is still going. isTeach
                    // is set even when helpUI is null, and input then stays blocked until
                    // pauseDisplayButton clears it.
                    if (!GameData.isTeach)
                    {
                        if (!GameData.isFail && !GameData.isOver)
                        {
                            // teach
                            if(controler.helpUI != null)
                                controler.helpUI.startHelp();
                            isTeach = true;
                        }
                    }
                    break;
                case SKIP:
                    // Skip works only in the tutorial, and only in the transition states such as
                    // AccToBrake or BrakeToTitl; in the listed step states it is ignored.
                    if (GameData.isTeach)
                    {
                        if ((GameData.isTeach) && (teachState == TeachUI.STATE.Acc))
                            break;
                        if ((GameData.isTeach) && (teachState == TeachUI.STATE.Titl))
                            break;
                        if ((GameData.isTeach) && (teachState == TeachUI.STATE.Nitro))
                            break;
                        if ((GameData.isTeach) && (teachState == TeachUI.STATE.Handle))
                            break;
                        if ((GameData.isTeach) && (teachState == TeachUI.STATE.NitroTips))
                            break;
                        if ((GameData.isTeach) && (teachState == TeachUI.STATE.Point))
                            break;
                        if ((GameData.isTeach) && (teachState == TeachUI.STATE.Brake))
                            break;

                        controler.ct_pause.skip();
                    }
                    break;
            }
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
        }
    }

    public void pauseDisplayButton()
    {
        // Shows the whole HUD again and clears isTeach, which reopens input after help.
        this.gameObject.SetActive(true);
        
        isTeach = false;
        // In the tutorial, button visibility follows the teachUI step. Otherwise only the pitch
        // buttons are set here, and the other buttons keep whatever active state they had.
        if (GameData.isTeach)
        {
            teachDisplayUI(controler.teachUI.myState);
        }
        else
        {
            pitchUpButton.gameObject.SetActive(!GameData.isGravity);
            pitchDownButton.gameObject.SetActive(!GameData.isGravity);
        }
    }

    public void teachDisplayUI(TeachUI.STATE state)
    {
        // Starts from every button hidden, then turns buttons back on according to the enum order
        // of the states. Acc and brake show from Acc onward, and pitch and raise from Titl onward.
        // Pause is never switched back on here, so it stays hidden in every step; a state ordered
        // before Acc shows no buttons.
        teachState = state;
        unDisplayButton();

        if ((state >= TeachUI.STATE.Acc) && (state < TeachUI.STATE.NitroTips))
        {
            accButton.gameObject.SetActive(true);
            brakeButton.gameObject.SetActive(true);
        }
        else if (state >= TeachUI.STATE.NitroTips)
        {
            accButton.gameObject.SetActive(true);
            brakeButton.gameObject.SetActive(true);
            pauseButton.SetActive(false);
        }
        if (state >= TeachUI.STATE.Titl)
        {
            pitchUpButton.gameObject.SetActive(!GameData.isGravity);
            pitchDownButton.gameObject.SetActive(!GameData.isGravity);
            raiseButton.gameObject.SetActive(true);
        }
        // Only at the Acc step are the timer, lives and road strip shown, and already collected
        // coins hidden again.
        if (state == TeachUI.STATE.Acc)
        {
            spendAllTime.gameObject.SetActive(true);
            retryCountSign.gameObject.SetActive(true);
            RoadAllObj.SetActive(true);

            // Only the first three coin slots are checked. pickUpCoin must be empty or hold at
            // least three entries, and coin must hold at least three markers.
            for (int i = 0; i < 3; i++)
            {
                if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
                {
                    pickUpCoin(i, false);
                }
            }
        }
    }

    public void unDisplayButton()
    {
        accButton.gameObject.SetActive(false);
        brakeButton.gameObject.SetActive(false);
        pitchUpButton.gameObject.SetActive(false);
        pitchDownButton.gameObject.SetActive(false);
        raiseButton.gameObject.SetActive(false);
        pauseButton.SetActive(false);
    }

    /// <summary>
    /// An empty list counts as nothing picked up. A non-empty list must be longer than index, or
    /// the indexer throws ArgumentOutOfRangeException.
    /// </summary>
    public bool checkPickupCoin(System.Collections.Generic.List<bool> list, int index)
    {
        if (list.Count == 0)
            return false;

        return list[index];
    }

    /// <summary>
    /// ## display ##
    /// </summary>
    public void dieAddDisplay()
    {
        // Replays the lives tween from its start and refreshes the lives number only once the
        // tween has run its full duration.
        retryCountSign.ResetToBeginning();
        retryCountSign.PlayForward();
        Invoke("displayLives", retryCountSign.duration);
    }

    public void diplayUI()
    {
        // pauseDisplayButton runs first, so isTeach is cleared and button visibility is set before
        // the timer and lives are shown.
        pauseDisplayButton();
        spendAllTime.gameObject.SetActive(true);
        retryCountSign.gameObject.SetActive(true);

        bool isDisplayFlame = true;
        // The flame gauge is skipped while the tutorial step is at or before Point in enum order.
        if ((GameData.isTeach) && (controler.teachUI.myState <= TeachUI.STATE.Point))
        {
            isDisplayFlame = false;
        }

        if (isDisplayFlame)
        {
            displayFlamePush(GamingStorageData.flamePushTime);
            if (GamingStorageData.isFlamePushing)
            {
                
            }
            if (GamingStorageData.flamePushTime == AdjustData.maxFlameTime)
            {
                
            }
        }


        for (int i = 0; i < 3; i++)
        {
            if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }
    }

    public void displayBikerLocation(Vector3 position)
    {
        // Linear map of world Z onto the strip, clamped to its ends. With the start at z 0, the
        // end at z 100 and the biker at z 25: 430 - (75/100 × 430) = 107.5. displayRoadMessage
        // must already have set startTran and endTran, and they must differ in Z.
        float roadCurrentPositionZ = roadEndPositionZ - ((endTran.position.z - position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ));
        if (roadCurrentPositionZ < roadStartPositionZ)
            roadCurrentPositionZ = roadStartPositionZ;
        if (roadCurrentPositionZ > roadEndPositionZ)
            roadCurrentPositionZ = roadEndPositionZ;
        nowPosition.localPosition = new Vector3(roadCurrentPositionZ, nowPosition.localPosition.y, nowPosition.localPosition.z);
    }

    public void displayFlamePush(float time)
    {
        // Fraction of the maximum flame time, for example 1.5 of 3 gives 0.5. It is kept in
        // oldFlamePushPercent only when it changes.
        float flamePushPercent = time / AdjustData.maxFlameTime;
        if (flamePushPercent == 1)
        {

        }
        if (oldFlamePushPercent != flamePushPercent)
        {
            oldFlamePushPercent = flamePushPercent;

        }
    }

    public void displayInAirTime(float time)
    {
        // Cuts the text to one decimal, so 2.345 gives "Soar time:2.3", then caps it at 13
        // characters. For a whole number the text has no '.', IndexOf returns -1, and Substring(0,
        // 1) leaves "S".
        string displayTime = "Soar time:" + time;
        displayTime = displayTime.Substring(0, displayTime.IndexOf('.') + 2);
        if (displayTime.Length > 13)
        {
            displayTime = displayTime.Substring(0, 13);
        }
    }

    public void displayLives()
    {
        // Lives left = the motor's retry allowance minus the retries already used.
        displayLives(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);
    }

    public void displayLives(int count)
    {
        // Floors the shown count at 1; for example, 3 allowed and 3 used shows "1", not "0".
        if (count <= 1)
            count = 1;
        retryCount.text = "" + count;
    }

    public void displayRoadMessage(Transform startTran, Transform[] checkPointTran, Transform[] coinTran, Transform endTran)
    {
        // Keeps the transforms for later displayBikerLocation calls.
        init();
        this.startTran = startTran;
        this.endTran = endTran;
        // sprite road
        checkPoint = new GameObject[checkPointTran.Length + 2];
        // Builds checkPointTran.Length + 2 markers: index 0 at the strip start, the last at the
        // strip end, and marker i in between mapped from checkPointTran[i - 1]. Two checkpoints
        // give four markers.
        for (int i = 0; i < checkPointTran.Length + 2; i++)
        {
            checkPoint[i] = Instantiate(checkPointBase) as GameObject;
            checkPoint[i].name = "checkPoint";

            float roadCurrentPositionZ = 0;
            if (i == 0)
            {
                roadCurrentPositionZ = roadStartPositionZ;
            }
            else if(i == checkPointTran.Length + 1)
            {
                roadCurrentPositionZ = roadEndPositionZ;
            }
            else
            {
                
                roadCurrentPositionZ = roadEndPositionZ - ((endTran.position.z - checkPointTran[i - 1].position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ));
            }

            checkPoint[i].transform.parent = RoadAllObj.transform;
            checkPoint[i].transform.localScale = Vector3.one;
            checkPoint[i].transform.localPosition = new Vector3(roadCurrentPositionZ, 0, 0);
        }
        // Marks markers up to the stored highest checkpoint as reached, without the tip. The +1
        // skips the start marker, and the result must stay below checkPoint.Length.
        reachCheckPoint(GamingStorageData.checkPointMaxIndex + 1, false);

        // sprite coin
        coin = new GameObject[coinTran.Length];
        for (int i = 0; i < coinTran.Length; i++)
        {
            coin[i] = Instantiate(coinBase) as GameObject;
            coin[i].name = "Coin";
            coin[i].SetActive(true);
            float roadCurrentPositionZ = roadEndPositionZ - ((endTran.position.z - coinTran[i].position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ));
            coin[i].transform.parent = RoadAllObj.transform;
            coin[i].transform.localScale = Vector3.one;
            coin[i].transform.localPosition = new Vector3(roadCurrentPositionZ, 0, 0);
            // This restore reads checkPointPickUpCoin, while teachDisplayUI and diplayUI read
            // pickUpCoin.
            if (checkPickupCoin(GamingStorageData.checkPointPickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }

        // The templates are destroyed once cloned; reset() rebuilds them from the first clones, so
        // reset must run before the next displayRoadMessage call. With no coins the coin template
        // is kept, as reset has no coin to rebuild it from.
        if (coinTran.Length != 0)
            DestroyImmediate(coinBase);
        DestroyImmediate(checkPointBase);
    }

    public void displaySpendTime(float time)
    {
        // The label is rewritten only when the whole-second count rises. After reset sets
        // timeCount to 0, a time under one second leaves the "00:00" that reset wrote.
        if (timeCount < (int)(time))
        {
            timeCount = (int)(time);

            int minute = timeCount / 60;
            int second = timeCount % 60;

            string timeStr = string.Empty;

            // Pads minutes and seconds to two digits; 125 s gives "02:05" and 605 s "10:05".
            if (minute < 10 && second < 10)
                timeStr = "0" + minute + ":0" + second;
            else if (minute < 10 && second >= 10)
                timeStr = "0" + minute + ":" + second;
            else if (second < 10)
                timeStr = "" + minute + ":0" + second;
            else
                timeStr = "" + minute + ":" + second;

            spendAllTime.text = timeStr;
        }
    }

    public void displaySpendTimeInvoke()
    {
        // Hides the extra-time tween. If the motor has not started and at least one retry has been
        // used, the timer shows elapsed time plus the retryExtraTime penalty.
        extraSpendTime.gameObject.SetActive(false);
        if ((!controler.ct_motor.isStart) && (GamingStorageData.retryCount > 0))
        {
            displaySpendTime(Time.time - GamingStorageData.startTime + AdjustData.retryExtraTime);
        }
    }

    public void displsyRatateCount(int count, bool isForward)
    {

    }

    public void extraAddTime()
    {
        // Plays the extra-time tween from its start and calls displaySpendTimeInvoke by name once
        // the tween's duration has passed.
        extraSpendTime.gameObject.SetActive(true);
        extraSpendTime.ResetToBeginning();
        extraSpendTime.PlayForward();
        Invoke("displaySpendTimeInvoke", extraSpendTime.duration);
    }

    public void grayDisplay()
    {
        dieGray.gameObject.SetActive(true);
    }

    public void init()
    {
        // Hides the gray death overlay and shows the timer, the road strip and the lives sign.
        dieGray.gameObject.SetActive(false);
        if (GamingStorageData.isStartPlay)
        {

        }
        spendAllTime.gameObject.SetActive(true);
        RoadAllObj.gameObject.SetActive(true);
        retryCountSign.gameObject.SetActive(true);
        
        
    }

    public void initUI()
    {
        // Refreshes the timer, flame gauge and biker marker from stored state. This needs
        // startTran and endTran, which displayRoadMessage sets.
        displaySpendTime(Time.time - GamingStorageData.startTime);
        displayFlamePush(GamingStorageData.flamePushTime);
        displayBikerLocation(controler.ct_biker.myBiker.root.position);
    }

    public void initUIOnce()
    {
        displayLives(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);
    }

    public void pickUpCoin(int index, bool isAnimation)
    {
        // Hides the coin marker; index must lie within the coin array built by displayRoadMessage.
        coin[index].gameObject.SetActive(false);

        int showCount = 0;
        for (int i = 0; i < GamingStorageData.pickUpCoin.Count; i++)
        {
            if (GamingStorageData.pickUpCoin[i])
            {
                showCount++;
            }
        }

        
    }

    public void reachCheckPoint(int index, bool isTips)
    {
        // Markers 0 through index get "cheakpoint 2" and the rest "cheakpoint". With index 2 of 5
        // markers, markers 0, 1 and 2 change, and only marker 2 plays its tween.
        for (int i = 0; i < checkPoint.Length; i++)
        {
            if (i < index + 1)
            {
                checkPoint[i].GetComponent<UISprite>().spriteName = "cheakpoint 2";
            }
            else
            {
                checkPoint[i].GetComponent<UISprite>().spriteName = "cheakpoint";
            }
        }

        checkPoint[index].GetComponent<UITweener>().PlayForward();

        // The tip tween plays and is hidden by HideReachPointTips after its duration.
        if (isTips)
        {
            reachPointTipsSign.gameObject.SetActive(true);
            reachPointTipsSign.ResetToBeginning();
            reachPointTipsSign.PlayForward();
            Invoke("HideReachPointTips", reachPointTipsSign.duration);
        }

        // In the tutorial, before teachUI.isReachPoint is set, the tip is hidden again for any
        // index other than 0, which overrides isTips.
        if ((GameData.isTeach) && (!controler.teachUI.isReachPoint) && (index != 0))
        {
            reachPointTipsSign.gameObject.SetActive(false);
        }
    }

    public void reset()
    {
        // Writes "00:00" directly, because timeCount is set to 0 below and displaySpendTime will
        // not rewrite second 0.
        spendAllTime.text = "00:00";
        //reset road
        if(coin.Length != 0)
            coinBase = Instantiate(coin[0]) as GameObject;
		
		checkPointBase = Instantiate(checkPoint[0]) as GameObject;
        for (int i = 0; i < checkPoint.Length; i++)
        {
			DestroyImmediate(checkPoint[i]);
        }
        for (int i = 0; i < coin.Length; i++)
        {
			DestroyImmediate(coin[i]);
        }

        // Set to 0, not -1, so displaySpendTime rewrites the label from the first whole second
        // onward.
        timeCount = 0;
    }

    public void shakeAppear()
    {

    }

    public void shakeDisappear()
    {

    }

    public void HideFBflip()
    {

    }

    public void HideLevelCount()
    {

    }

    public void HideReachPointTips()
    {
        // Called by name through Invoke in reachCheckPoint, so renaming it would stop the tip from
        // hiding.
        reachPointTipsSign.gameObject.SetActive(false);
    }

    public void unDisplayInAirTime()
    {

    }

    public void unDisplayUI()
    {
        // Hides the whole HUD; pauseDisplayButton or diplayUI shows it again.
        this.gameObject.SetActive(false);
    }

    public void over()
    {

    }
}
