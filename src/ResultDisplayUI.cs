/*
 * Builds and plays the end-of-level result screen: a scrolling list of coin reward rows with a
 * counting coin total, then a final panel with mission stars and Next/Retry/Menu buttons.
 * createReulstAccoutList turns the run statistics in GamingStorageData into rows taken from a pool
 * of 20 prefab instances, records each row's coins in accountCoinCount and credits the grand total
 * to FileData at once. displayAccount then builds position clips for accountParent, and Update
 * follows their timing to reveal one row and tween the total every 0.4 seconds;
 * skipAccountListDisplay jumps straight to the end. jumpToLast swaps to the final panel, and each
 * stage reports its state to ResultClickUI through notifyResultClickUI.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Awake reads controler, accountCamera, right and the star planes, so these inspector references
/// must be assigned before the component wakes.
/// </summary>
public class ResultDisplayUI : MonoBehaviour
{
        /// <summary>
        /// Clip names registered on accountDisplayAnimation and looked up again by Update and
        /// skipAccountListDisplay, so each string must match its AddClip call; RIGHT_APPEAR must
        /// name a clip that already exists on the right object's Animation.
        /// </summary>
        public const string ACCOUNT_DISPLAY_APPEAR = "accountDisplayAppear";
        public const string ACCOUNT_DISPLAY_SHOWING = "accountDisplayAnimation";
        public const string ACCOUNT_DISPLAY_OVER = "accountDisplayOver";
        public const string ACCOUNT_DISPLAY_SKIP = "accountDisplaySkip";
        public const string RIGHT_APPEAR = "ResultRightAppear";

        public Controler controler;
        public Camera accountCamera;
        public GameObject backGround;
        public GameObject resultAllGui;
        public Chain chain;
        public GUIText tipsSign;
        public GUIText levelDisplayText;
        public GUIText nextButtonText;
        public GUIText retryButtonTex;
        public GUIText menuButtonText;
        public GUITexture nextButtonPic;
        public GUITexture menuButtonPic;
        public GUITexture retryButtonPic;
        /// <summary>
        /// Set by displayBaseUI: true unless the level is a star gate the player has not reached
        /// yet, in which case mustStarCount holds the star total required.
        /// </summary>
        public bool isNext = false;
        public int mustStarCount = 0;
        /// <summary>
        /// Filled by displayBaseUI: starCount counts missions in state 1 or 2, while haveCount
        /// counts only state 1; jumpToLast reports starCount to analytics, so displayBaseUI must
        /// run first.
        /// </summary>
        private int starCount = 0;
        private int haveCount = 0;
        public GameObject accountParent;
        public Animation accountDisplayAnimation;
        /// <summary>
        /// Next free slot in accountListArray. addAcountRecord advances it and reset sets it back
        /// to 0, so at most 20 rows can be created between resets.
        /// </summary>
        private int accountListArrayIndex = 0;
        /// <summary>
        /// One AccountUnit per visible row, in creation order; its Count sets every keyframe time
        /// and the final scroll positions in createAccountAnimation.
        /// </summary>
        public List<AccountUnit> accountList = new List<AccountUnit>();
        /// <summary>
        /// Coins for each step of the count-up: one entry per row, followed by any 50-coin record
        /// bonuses, which have no row of their own. addCoin sums prefixes of this list.
        /// </summary>
        public List<int> accountCoinCount = new List<int>();
        public int earnAllCoinCount = 0;
        public GameObject baseAccountUnit;
        /// <summary>
        /// Pool of row objects created in Awake and rebuilt in reset; rows are handed out in order
        /// by addAcountRecord.
        /// </summary>
        private GameObject[] accountListArray = new GameObject[20];
        public Texture[] accountSign = new Texture[9];

        public bool isAccountList = false;
        /// <summary>
        /// Clip durations in seconds, filled when the clips are built. Update compares the time
        /// elapsed since startDisplayAccountListTime against running sums of these values to decide
        /// which clip should be playing.
        /// </summary>
        public float accountAppearTime;
        public float accountAnimationTime;
        public float accountOverTime;
        public float accountSkipTime;
        public float startDisplayAccountListTime;
        public bool isSkip = false;
        public float skipTime = 0;

        public GUITexture lightAcross;

        /// <summary>
        /// Each row holds for 0.25 s and the list then scrolls for 0.15 s, so a new row arrives
        /// every 0.4 s after the 1 s appear clip.
        /// </summary>
        private float accountUnitStayTime = 0.25f;
        private float accountUnitMoveTime = 0.15f;

        public GUITexture whileLine;
        public int extraCount = 0;

        public GUITexture accountBackgroundParent;
        public float minAccountPosition;
        public float maxAccountPosition;
        public float allowOverstep;
        /// <summary>
        /// Height of one row in accountParent units: 0.2 divided by the camera rect height, so a
        /// rect height of 0.5 gives 0.4.
        /// </summary>
        private float delta;
        /// <summary>
        /// localPosition.y the appear clip ends at, scaled the same way as delta: 0.5478 / 0.5 =
        /// 1.0956 for a rect height of 0.5.
        /// </summary>
        private float accountAppearOverPosition;

        /// <summary>
        /// Count-up tween state read by Update. While isAddCoin is true, nowCoinCount moves
        /// linearly from startCoinCount to endCoinCount over addCoinAllTime seconds, measured from
        /// addCoinStartTime.
        /// </summary>
        private bool isAddCoin = false;
        private float addCoinAllTime = 0;
        private float addCoinStartTime = 0;
        private int startCoinCount = 0;
        private int endCoinCount = 0;
        private int nowCoinCount = 0;

        public int getStarCount = 0;

        public GUIText timeSpend;
        public GUIText crashEarned;
        public GUIText retryCount;

        public GUITexture timeSpendSign;
        public GUITexture crashEarnedSign;
        public GUITexture retryCountSign;
        public GUIText accountNextButtonSign;
        public int earnCount;

        public GUITexture retryCountRecordGui;
        public GUITexture timeSpendRecordGui;

        /// <summary>
        /// Index in accountCoinCount of the time and retry record bonus steps, or -1 when that
        /// record was not set. Update shows the matching badge when the count-up reaches that step.
        /// </summary>
        private int timeSpendIndex = 0;
        private int retryCountIndex = 0;

        private int boundsExtraAddIndex;
        private int boundsExtraAddCoin;

        public GameObject commonClickObj;
        public CommonClickUI commonClickUI;
        public ResultClickUI resultClickUI;

        public GameObject plane;
        public GameObject plane1;
        public GameObject right;
        public GameObject tipsBackground;
        public GUIText tipsContentText;
        public GameObject rateObj;

        /// <summary>
        /// ViewportToWorldPoint treats z as the distance from the camera, so the light plane sits
        /// 10 units away and the star plane 9, keeping the star in front of its glow.
        /// </summary>
        private Vector3 diffStarLight = new Vector3(0.063f, 0.1f, 10);
        private Vector3 diffStar = new Vector3(0.065f, 0.1f, 9);

        /// <summary>
        /// Star widgets for the final panel. displayBaseUI shows them by count, not by mission
        /// index: the first haveCount appear at once and the next ones are queued on the chain.
        /// </summary>
        public StarAdd[] starAdd = new StarAdd[3];
        public GameObject[] starPlane = new GameObject[3];
        public GameObject[] starAphlaPlane = new GameObject[3];
        public Vector3[] starVector = new Vector3[3];
        public GUITexture[] missionIsDone = new GUITexture[3];
        public GUIText[] missionText = new GUIText[3];
        public Texture[] missionPic = new Texture[2];

        public GUIText[] tipsText=new GUIText[2];
        public Texture[] picBackground=new Texture[2];

        /// <summary>
        /// Reward tables indexed by GameData.bigMapIndex, so that index must stay between 0 and 3.
        /// Values grow with the square of the map number; prefectGame, for example, is 40 times 1,
        /// 4, 9 and 16.
        /// </summary>
        public int[] prefectGame = new int[] { 40, 160, 360, 640 };
        public int[] durabilityRemainOne = new int[] { 20, 80, 180, 320 };
        public int[] durabilityRemainTwo = new int[] { 10, 40, 90, 160 };
        public int[] allCoinPickedAdd = new int[] { 20, 80, 180, 320 };

        public int[] frontFlipsOne = new int[] { 4, 16, 36, 64 };
        public int[] frontFlipTwo = new int[] { 9, 36, 81, 144 };
        public int[] frontFilpThree = new int[] { 15, 60, 135, 240 };
        public int[] frontFlipFour = new int[] { 24, 96, 216, 384 };

        public int[] totalFrontFlipThree = new int[] { 5, 20, 45, 80 };
        public int[] totalFrontFlipFive = new int[] { 10, 40, 90, 160 };
        public int[] totalFrontFlipEight = new int[] { 15, 60, 135, 240 };

        public int[] soarTimeTwo = new int[] { 3, 12, 27, 48 };
        public int[] soarTimeThree = new int[] { 6, 24, 54, 96 };
        public int[] soarTimeFour = new int[] { 9, 36, 81, 144 };
        public int[] soarTimeFive = new int[] { 12, 48, 108, 192 };

        public int[] totalSoarTimeFive = new int[] { 4, 16, 36, 64 };
        public int[] totalSoarTimeTen = new int[] { 9, 36, 81, 144 };
        public int[] totalSoarTimeFif = new int[] { 15, 60, 135, 240 };

        public int[] totalNitroTimeFive = new int[] { 5, 20, 45, 80 };
        public int[] totalNitroTimeTen = new int[] { 12, 48, 108, 192 };
        public int[] noUseNitro = new int[] { 10, 40, 90, 160 };

        /// <summary>
        /// Computes the camera-scaled scroll sizes, places the star planes, creates the shared
        /// common GUI and fills the row pool; it runs before any result is shown.
        /// </summary>
        void Awake()
        {
                delta = 0.2f / accountCamera.rect.height;
                accountAppearOverPosition = 0.5478f / accountCamera.rect.height;
                allowOverstep = accountAppearOverPosition * 0.15f;
                // -1 means no record bonus step. reset restores this value for each new result.
                timeSpendIndex = retryCountIndex = -1;

                // Viewport positions of the three star slots, spaced about 0.105 apart
                // horizontally; the loop below applies the glow and star offsets to each slot.
                starVector[0] = new Vector3(0.18875f, 0.6791687f, 0);
                starVector[1] = new Vector3(0.2937499f, 0.6791687f, 0);
                starVector[2] = new Vector3(0.3999999f, 0.6791687f, 0);
                for (int i = 0; i < 3; i++)
                {
                        starAphlaPlane[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(starVector[i] + diffStarLight);
                        starPlane[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(starVector[i] + diffStar);
                }

                // The common GUI prefab is loaded and instantiated under right so it moves with
                // the right panel; it stays inactive until displayAccount turns it on.
                commonClickObj = Resources.Load("GUI/Common/Common") as GameObject;
                commonClickObj = Instantiate(commonClickObj) as GameObject;
                commonClickObj.transform.parent = right.transform;
                commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
                commonClickUI.init();
                commonClickUI.controler = controler;
                commonClickObj.SetActive(false);

                // baseAccountUnit is kept so reset can rebuild the pool from the same prefab.
                baseAccountUnit = Resources.Load("GUI/Result/accountUnit") as GameObject;
                for (int i = 0; i < 20; i++)
                {
                        accountListArray[i] = Instantiate(baseAccountUnit) as GameObject;
                }
        }

        /// <summary>
        /// Turns the run statistics into reward rows, adding them in a fixed order: retries, coins,
        /// flips, backflips, air time, nitro, completion, stars, then the daily bonus. Each row
        /// shifts the next one down by delta. It must run before displayAccount, because the
        /// animation reads accountList.Count. It also credits the total to FileData before any
        /// animation runs.
        /// </summary>
        public void createReulstAccoutList()
        {
                // diff is shared by ref with every commonCreateAccountList call, so each added row
                // lowers the next row's y by delta.
                Vector3 startPostion = new Vector3(0.06f, -0.2f, 5);
                float diff = 0;

                int[] forwardTemp=new int[3];//2 是720度 3 是1080 度， 4是1440度

                // Retry tiers come from the motor's retry allowance. With an allowance of 20, 0
                // retries gives the perfect row, 1 to 3 (int of 3.0) the 85% row, 4 to 10 the 50%
                // row, and more than 10 gives no row.
                if (GamingStorageData.retryCount == 0)
                        commonCreateAccountList("Pecfect game", prefectGame[GameData.bigMapIndex], startPostion, ref diff, 2);
                else if (GamingStorageData.retryCount <= (int)(controler.ct_motor.myMotor.retryCount * 0.15f))
                        commonCreateAccountList("Durability remains : 85%", durabilityRemainOne[GameData.bigMapIndex], startPostion, ref diff, 2);
                else if (GamingStorageData.retryCount <= (int)(controler.ct_motor.myMotor.retryCount * 0.5f))
                        commonCreateAccountList("Durability remains : 50%", durabilityRemainTwo[GameData.bigMapIndex], startPostion, ref diff, 2);

                // When every pickup was collected the bonus is triple the per-coin value plus the
                // map bonus. If the pickup list is empty and none were collected, both counts are
                // 0, so this branch is still taken.
                if (GamingStorageData.checkPointGetCoinCount == GamingStorageData.checkPointPickUpCoin.Count)
                        commonCreateAccountList("All coins picked", Func.getCoinCount() * 3 + allCoinPickedAdd[GameData.bigMapIndex], startPostion, ref diff, 0);
                else if (GamingStorageData.checkPointGetCoinCount > 0)
                        commonCreateAccountList("Coins picked : " + GamingStorageData.checkPointGetCoinCount, Func.getCoinCount() * GamingStorageData.checkPointGetCoinCount, startPostion, ref diff, 0);

                // One row paying per flip, plus at most one cumulative tier below. Six front flips
                // on map 0 give 4 × 6 = 24 coins and the 5-flip tier of 10.
                if (GamingStorageData.checkPointForwardRotationCount > 0)
                        commonCreateAccountList("Frontflips : " + GamingStorageData.checkPointForwardRotationCount, frontFlipsOne[GameData.bigMapIndex] * GamingStorageData.checkPointForwardRotationCount, startPostion, ref diff, 3);

                if (GamingStorageData.checkPointForwardRotationCount >= 8)
                        commonCreateAccountList("Total frontflips : 8", totalFrontFlipEight[GameData.bigMapIndex], startPostion, ref diff, 3);
                else if (GamingStorageData.checkPointForwardRotationCount >= 5)
                        commonCreateAccountList("Total frontflips : 5", totalFrontFlipFive[GameData.bigMapIndex], startPostion, ref diff, 3);
                else if (GamingStorageData.checkPointForwardRotationCount >= 3)
                        commonCreateAccountList("Total frontflips : 3", totalFrontFlipThree[GameData.bigMapIndex], startPostion, ref diff, 3);

                // Buckets each single-jump rotation count: exactly 2 or 3 fall into their own
                // bucket, 4 or more share the 1440 bucket, and entries of 1 count only toward the
                // totals above.
                forwardTemp[2] = forwardTemp[1] = forwardTemp[0] = 0;
                for (int i = 0; i < GamingStorageData.checkPointForwardRotationCountOnce.Count; i++)
                {
                        if (GamingStorageData.checkPointForwardRotationCountOnce[i] == 2) forwardTemp[0]++;
                        if (GamingStorageData.checkPointForwardRotationCountOnce[i] == 3) forwardTemp[1]++;
                        if (GamingStorageData.checkPointForwardRotationCountOnce[i] >= 4) forwardTemp[2]++;
                }

                if (forwardTemp[0] > 0)
                        commonCreateAccountList("Frontflips 720 angle : " + forwardTemp[0], frontFlipTwo[GameData.bigMapIndex] * forwardTemp[0], startPostion, ref diff, 3);
                if (forwardTemp[1] > 0)
                        commonCreateAccountList("Frontflips 1080 angle : " + forwardTemp[1], frontFilpThree[GameData.bigMapIndex] * forwardTemp[1], startPostion, ref diff, 3);
                if (forwardTemp[2] > 0)
                        commonCreateAccountList("Frontflips 1440 angle : " + forwardTemp[2], frontFlipFour[GameData.bigMapIndex] * forwardTemp[2], startPostion, ref diff, 3);

                // Backflips are paid from the same front-flip tables, so both directions earn
                // equal coins for equal counts.
                if (GamingStorageData.checkPointNegativeRotationCount > 0)
                        commonCreateAccountList("Backflips : " + GamingStorageData.checkPointNegativeRotationCount, frontFlipsOne[GameData.bigMapIndex] * GamingStorageData.checkPointNegativeRotationCount, startPostion, ref diff, 4);

                if (GamingStorageData.checkPointNegativeRotationCount >= 8)
                        commonCreateAccountList("Total backflips : 8", totalFrontFlipEight[GameData.bigMapIndex], startPostion, ref diff, 4);
                else if (GamingStorageData.checkPointNegativeRotationCount >= 5)
                        commonCreateAccountList("Total backflips : 5", totalFrontFlipFive[GameData.bigMapIndex], startPostion, ref diff, 4);
                else if (GamingStorageData.checkPointNegativeRotationCount >= 3)
                        commonCreateAccountList("Total backflips : 3", totalFrontFlipThree[GameData.bigMapIndex], startPostion, ref diff, 4);


                forwardTemp[2] = forwardTemp[1] = forwardTemp[0] = 0;
                for (int i = 0; i < GamingStorageData.checkPointNegativeRotationCountOnce.Count; i++)
                {
                        if (GamingStorageData.checkPointNegativeRotationCountOnce[i] == 2) forwardTemp[0]++;
                        if (GamingStorageData.checkPointNegativeRotationCountOnce[i] == 3) forwardTemp[1]++;
                        if (GamingStorageData.checkPointNegativeRotationCountOnce[i] >= 4) forwardTemp[2]++;
                }

                if (forwardTemp[0] > 0)
                        commonCreateAccountList("Backflips 720 angle : " + forwardTemp[0], frontFlipTwo[GameData.bigMapIndex] * forwardTemp[0], startPostion, ref diff, 4);
                if (forwardTemp[1] > 0)
                        commonCreateAccountList("Backflips 1080 angle : " + forwardTemp[1], frontFilpThree[GameData.bigMapIndex] * forwardTemp[1], startPostion, ref diff, 4);
                if (forwardTemp[2] > 0)
                        commonCreateAccountList("Backflips 1440 angle : " + forwardTemp[2], frontFlipFour[GameData.bigMapIndex] * forwardTemp[2], startPostion, ref diff, 4);



                // Total air time uses strict thresholds, so exactly 5 s earns no tier. Single
                // jumps pay only for values of exactly 3, exactly 4, or 5 and above.
                if (GamingStorageData.checkPointReachInAirTime > 15)
                        commonCreateAccountList("Total soar time : 15s", totalSoarTimeFif[GameData.bigMapIndex], startPostion, ref diff, 1);
                else if (GamingStorageData.checkPointReachInAirTime > 10)
                        commonCreateAccountList("Total soar time : 10s", totalSoarTimeTen[GameData.bigMapIndex], startPostion, ref diff, 1);
                else if (GamingStorageData.checkPointReachInAirTime > 5)
                        commonCreateAccountList("Total soar time : 5s", totalSoarTimeFive[GameData.bigMapIndex], startPostion, ref diff, 1);

                forwardTemp[2] = forwardTemp[1] = forwardTemp[0] = 0;
                for (int i = 0; i < GamingStorageData.checkPointReachInAirTimeOnce.Count; i++)
                {
                        if (GamingStorageData.checkPointReachInAirTimeOnce[i] == 3) forwardTemp[0]++;
                        if (GamingStorageData.checkPointReachInAirTimeOnce[i] == 4) forwardTemp[1]++;
                        if (GamingStorageData.checkPointReachInAirTimeOnce[i] >= 5) forwardTemp[2]++;
                }

                if (forwardTemp[0] > 0)
                        commonCreateAccountList("Soar time 3s : " + forwardTemp[0], soarTimeThree[GameData.bigMapIndex] * forwardTemp[0], startPostion, ref diff, 1);
                if (forwardTemp[1] > 0)
                        commonCreateAccountList("Soar time 4s : " + forwardTemp[1], soarTimeFour[GameData.bigMapIndex] * forwardTemp[1], startPostion, ref diff, 1);
                if (forwardTemp[2] > 0)
                        commonCreateAccountList("Soar time 5s : " + forwardTemp[2], soarTimeFive[GameData.bigMapIndex] * forwardTemp[2], startPostion, ref diff, 1);



                // Nitro pays for long use (more than 5 s or more than 10 s) or for none at all;
                // any time above 0 and up to 5 s adds no row.
                if (GamingStorageData.checkPointUseFlamePushTime > 10)
                        commonCreateAccountList("Total Nitro time : 10s", totalNitroTimeTen[GameData.bigMapIndex], startPostion, ref diff, 5);
                else if (GamingStorageData.checkPointUseFlamePushTime > 5)
                        commonCreateAccountList("Total Nitro time : 5s", totalNitroTimeFive[GameData.bigMapIndex], startPostion, ref diff, 5);
                else if (GamingStorageData.checkPointUseFlamePushTime == 0)
                        commonCreateAccountList("No Nitro-used", noUseNitro[GameData.bigMapIndex], startPostion, ref diff, 5);


                // The completion row is left out in tutorial mode.
                if (!GameData.isTeach)
                        commonCreateAccountList("Complete this level", Func.getCompleteLevel(), startPostion, ref diff, 6);

                // This local count covers only missions in state 2, which is newly earned in
                // displayBaseUI; it hides the starCount field inside this method.
                int starCount = 0;

                for (int i = 0; i < 3; i++)
                {
                        int temp = controler.ct_result.completeSituation[i];
                        if (temp == 2) starCount++;
                }
                if (starCount != 0) commonCreateAccountList("Star award", starCount * Func.getStarCoin(), startPostion, ref diff, 7);

                //boundsextra
                int add = (int)(earnAllCoinCount * GameData.addBounds);

                // The daily bonus is a share of the coins from all rows added so far, and the row
                // is added even when it comes to 0. With 400 coins and addBounds 0.1 it adds 40,
                // labelled "+10%".
                commonCreateAccountList("Daily bonus : +" + GameData.addBounds * 100 + "%", add, startPostion, ref diff, 8);

                // Record bonuses add a 50-coin step without a row. extraCount tells Update which
                // trailing steps get no row highlight and lengthens the list's end time by 0.2 s
                // each.
                if (controler.ct_result.isFlushRetryCount)
                {
                        extraCount++;
                        int countExtra = 50;
                        earnAllCoinCount += countExtra;
                        accountCoinCount.Add(countExtra);
                        retryCountIndex = accountCoinCount.Count - 1;
                }
                if (controler.ct_result.isFlushCompleteTime)
                {
                        extraCount++;
                        int countExtra = 50;
                        earnAllCoinCount += countExtra;
                        accountCoinCount.Add(countExtra);
                        timeSpendIndex = accountCoinCount.Count - 1;

                }


                // The whole total is saved here, so the count-up that follows only displays coins
                // already credited.
                setCoin(earnAllCoinCount);
                accountParent.SetActive(false);
        }
        /// <summary>
        /// Takes the next pooled row, shows the label and the coin amount, adds the amount to the
        /// running total and its own count-up step, and places the row at the current offset.
        /// </summary>
        public void commonCreateAccountList(string destribe, int coin, Vector3 startPosition, ref float diff, int signIndex)
        {

                AccountUnit record = addAcountRecord(destribe);
                record.destribe.text = "" + coin;
                record.text.text = destribe;
                earnAllCoinCount += coin;
                accountCoinCount.Add(coin);
                // Because diff decreases after every call, rows stack downward from the start
                // position in call order.
                record.transform.position = startPosition + new Vector3(0, diff, 0);
                diff -= delta;
        }

        /// <summary>
        /// Tweens the on-screen total from the sum of the steps before count to the sum up to and
        /// including count. With steps [40, 20, 5] and count 1 it counts from 40 to 60 over 0.1875
        /// s.
        /// </summary>
        public void addCoin(int count)
        {
                int endCount = 0;
                int startCount = 0;
                for (int i = 0; i <= count; i++)
                {
                        endCount += accountCoinCount[i];
                }
                for (int i = 0; i <= count - 1; i++)
                {
                        startCount += accountCoinCount[i];
                }
                // On the last step the common GUI is refreshed with the saved coin and star
                // values.
                if (count == accountCoinCount.Count - 1)
                        commonClickUI.display(FileData.coinCount, FileData.starCount - controler.ct_result.getStarCount);
                isAddCoin = true;
                addCoinStartTime = Time.time;
                startCoinCount = startCount;
                endCoinCount = endCount;
                // Three quarters of the 0.25 s hold, so each increment finishes before the list
                // scrolls again.
                addCoinAllTime = accountUnitStayTime * 0.75f;
                crashEarned.text = "" + endCount;

        }
        /// <summary>
        /// Builds three localPosition.y clips on accountParent: appear (0 to the rest position in 1
        /// s), showing (hold then scroll one row per entry), and over (a 0.4 s drop to the final
        /// height). It then plays appear and leaves the other two for Update to start on time.
        /// </summary>
        public void createAccountAnimation()
        {
                float diffPosition = 0.2f / accountCamera.rect.height;
                // A GameObject can hold only one Animation component, so the old one is destroyed
                // immediately before AddComponent adds a new one.
                if (accountDisplayAnimation != null)
                        DestroyImmediate(accountDisplayAnimation);
                accountDisplayAnimation = accountParent.gameObject.AddComponent<Animation>();
                accountDisplayAnimation.playAutomatically = false;
                AnimationClip clipAppear = new AnimationClip();
                AnimationCurve curveAppear = new AnimationCurve();
                Keyframe[] keysAppear = new Keyframe[2];
                keysAppear[0].time = 0;
                keysAppear[0].value = 0;
                keysAppear[1].time = 1;
                keysAppear[1].value = accountAppearOverPosition;
                curveAppear.AddKey(keysAppear[0]);
                curveAppear.AddKey(keysAppear[1]);
                // The empty path targets accountParent's own Transform rather than a child.
                clipAppear.SetCurve("", typeof(Transform), "localPosition.y", curveAppear);
                accountDisplayAnimation.AddClip(clipAppear, ACCOUNT_DISPLAY_APPEAR);
                accountAppearTime = 1;



                clipAppear = new AnimationClip();
                AnimationCurve curveShow = new AnimationCurve();
                keysAppear = new Keyframe[2 * accountList.Count];
                for (int i = 0; i < keysAppear.Length; i++)
                {
                        // Keys come in pairs per row: key 2n at 0.4n s and key 2n+1 at 0.4n + 0.25
                        // s, both at the height n rows up. For three rows the times are 0, 0.25,
                        // 0.4, 0.65, 0.8 and 1.05.
                        keysAppear[i].time = (i / 2 + i % 2) * accountUnitStayTime + (i / 2) * accountUnitMoveTime;
                        keysAppear[i].value = (i / 2) * diffPosition + accountAppearOverPosition;
                        curveShow.AddKey(keysAppear[i]);
                }

                clipAppear.SetCurve("", typeof(Transform), "localPosition.y", curveShow);
                accountDisplayAnimation.AddClip(clipAppear, ACCOUNT_DISPLAY_SHOWING);
                // Equals the time of the last key: for 3 rows, 5/2 = 2 and 5%2 = 1, so (3 × 0.25)
                // + (2 × 0.15) = 1.05 s.
                accountAnimationTime = ((2 * accountList.Count - 1) / 2 + (2 * accountList.Count - 1) % 2) * accountUnitStayTime + (2 * accountList.Count - 1) / 2 * accountUnitMoveTime;

                clipAppear = new AnimationClip();
                AnimationCurve curveAppear1 = new AnimationCurve();
                keysAppear = new Keyframe[2];
                keysAppear[0].time = 0;
                // (2n−1)/2 in integer division is n−1 for n of 1 or more, the height of the last
                // row's key; the over clip then lowers the rest offset to 36%.
                keysAppear[0].value = (2 * accountList.Count - 1) / 2 * diffPosition + accountAppearOverPosition;
                keysAppear[1].time = 0.4f;
                keysAppear[1].value = (2 * accountList.Count - 1) / 2 * diffPosition + accountAppearOverPosition * 0.36f;
                curveAppear1.AddKey(keysAppear[0]);
                curveAppear1.AddKey(keysAppear[1]);
                clipAppear.SetCurve("", typeof(Transform), "localPosition.y", curveAppear1);
                accountDisplayAnimation.AddClip(clipAppear, ACCOUNT_DISPLAY_OVER);
                accountOverTime = 0.4f;

                // Scroll limits for the finished list. Up to 4 rows they are equal, so the list
                // stays fixed; with more rows, min uses 3 rows so that part of the list can be
                // scrolled.
                maxAccountPosition = (2 * accountList.Count - 1) / 2 * diffPosition + accountAppearOverPosition * 0.36f;
                if (accountList.Count <= 4)
                {
                        minAccountPosition = (2 * accountList.Count - 1) / 2 * diffPosition + accountAppearOverPosition * 0.36f;
                }
                else
                {
                        minAccountPosition = 3 * diffPosition + accountAppearOverPosition * 0.36f;
                }


                // Only the appear clip starts here; Update starts showing and over when their time
                // windows open.
                accountDisplayAnimation.Play(ACCOUNT_DISPLAY_APPEAR);
        }
        /// <summary>
        /// Plays a row's appear clip; the index check ignores count-up steps that have no row, such
        /// as record bonuses.
        /// </summary>
        public void setAhpla(int count)
        {
                if (count <= accountList.Count - 1) accountList[count].animation.Play("accountUnitAppear");
        }
        /// <summary>
        /// Entry point of the result screen: shows the background, starts the reward list and puts
        /// the click handler into the listing state.
        /// </summary>
        public void displayUI()
        {
                gameObject.SetActive(true);
                resultAllGui.SetActive(true);
                displayBackground();
                displayAccount();

                notifyResultClickUI(ResultClickUI.STATE.accountListDisplaying);
        }
        /// <summary>
        /// Fills the two tip lines from the Tips table using the indexes it already holds.
        /// </summary>
        public void displayTipsUI()
        {
                tipsText[0].text = "1." + Tips.tipsArray[Tips.tipOne];
                tipsText[1].text = "2." + Tips.tipsArray[Tips.tipTwo];
                tipsText[0].gameObject.active = true;
                tipsText[1].gameObject.active = true;
                tipsSign.gameObject.active = true;

        }
        /// <summary>
        /// Switches the visible groups to the listing layout, shows the run time and retry count,
        /// resets the coin total to 0 and starts the list clock. Update then drives the reveal from
        /// startDisplayAccountListTime.
        /// </summary>
        public void displayAccount()
        {
                foreach (GameObject item in AccountShowObjs)
                        item.SetActive(true);
                foreach (GameObject item in LastShowObjs)
                        item.SetActive(false);

                commonClickObj.SetActive(true);
                commonClickUI.display(FileData.coinCount, FileData.starCount - controler.ct_result.getStarCount);
                commonClickUI.setSign(UiSign.COMMON_UI_RESULT);

                accountBackgroundParent.gameObject.active = true;
                whileLine.gameObject.active = true;
                timeSpend.gameObject.active = true;
                retryCount.gameObject.active = true;
                crashEarned.gameObject.active = true;
                timeSpendSign.gameObject.active = true;
                retryCountSign.gameObject.active = true;
                crashEarnedSign.gameObject.active = true;
                accountNextButtonSign.gameObject.active = true;

                right.gameObject.active = true;



                right.animation.Play(RIGHT_APPEAR);

                // Formats whole seconds as mm:ss with zero padding: 125 s becomes "02:05" and 725
                // s becomes "12:05"; minutes are not capped at 99.
                int totalSecond = (int)GamingStorageData.checkPointReachTime;
                int minutes = totalSecond / 60;
                int second = totalSecond % 60;
                string minutesResult = "";
                if (minutes < 10 && second < 10)
                        minutesResult = "0" + minutes + ":0" + second;
                else if (minutes < 10 && second >= 10)
                        minutesResult = "0" + minutes + ":" + second;
                else if (second < 10)
                        minutesResult = minutes + ":0" + second;
                else
                        minutesResult = minutes + ":" + second;

                timeSpend.text = minutesResult;
                retryCount.text = "" + GamingStorageData.retryCount + "";
                crashEarned.text = "" + 0;



                // The start time is set before the clips are built, and Update measures all the
                // list timing from it.
                isAccountList = true;
                startDisplayAccountListTime = Time.time;

                // accountParent is reactivated here after createReulstAccoutList hid it; this has
                // to happen before clips are added to it.
                accountParent.SetActiveRecursively(true);
                createAccountAnimation();

        }
        /// <summary>
        /// Shows the buttons and mission stars, then starts the chain that animates the newly
        /// earned stars queued by displayBaseUI.
        /// </summary>
        public void displayLastUI()
        {
                displayBaseUI();
                dispalyChainAnimation();

        }
        /// <summary>
        /// Leaves the reward list for the final panel, then runs the pop-up checks in order. The
        /// success counter advances only when no check returned true, and every second such success
        /// outside the tutorial calls the platform's end screen view.
        /// </summary>
        public void jumpToLast()
        {
                foreach (GameObject item in AccountShowObjs)
                        item.SetActive(false);
                foreach (GameObject item in LastShowObjs)
                        item.SetActive(true);

                commonClickUI.display();

                unDisplayAccount();
                displayLastUI();



                // checkIsLockNewLevel shows a tip when it returns true; checkIsCanBuyNewBike only
                // marks the garage and saves a reminder bit.
                bool isHave = checkIsCanBuyNewBike();
                bool isLock = checkIsLockNewLevel();
                bool isRate = checkRateUs();
                if (!isHave && !isLock && !isRate)
                {
                        GameData.successCount++;


                        if (GameData.successCount % 2 == 0 && !GameData.isTeach)
                                Platform.overScreenShowView();
                }
                // Sends the same 1-based level number that displayBaseUI shows, together with the
                // starCount it counted.
                if (!GameData.isTeach)
                        Platform.endLevelFlurrySend("end level : " + (GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT + 1 + GameData.smallMapIndex) + "  star count : " + starCount);
        }



        /// <summary>
        /// Hides the result GUI and starts the loading UI's mission display; the jump to start
        /// waits 2 s, or 0.4 s on small screens.
        /// </summary>
        public void missionDisplay(int index)
        {
                resultAllGui.SetActive(false);
                controler.loadingUI.resultMissionDisplay();
                if (!GameData.isSmallScreen)
                {
                        Invoke("resultJumpToStart", 2);
                }
                else
                {
                        Invoke("resultJumpToStart", 0.4f);
                }
        }
        public void resultJumpToStart()
        {
                controler.loadingUI.displyLoading(2);
        }
        /// <summary>
        /// The chain receives the controler before starting, because it is not set anywhere else
        /// shown here.
        /// </summary>
        public void dispalyChainAnimation()
        {

                chain.controler = controler;
                chain.startChain();
        }
        /// <summary>
        /// Looks for the most expensive bike, from the highest index down to 1, that is not owned,
        /// can be afforded, and has not been suggested before. It marks that bike as new in the
        /// garage, saves its reminder bit so it is suggested only once, and stops at the first
        /// match. Index 0 is never checked, and additionCoin has 5 prices, so MOTOR_ALL_NUMBER must
        /// not exceed 5.
        /// </summary>
        public bool checkIsCanBuyNewBike()
        {
                bool isCan = false;
                int[] additionCoin = new int[] { 0, 18000, 60000, 120000, 250000 };
                for (int i = AdjustData.MOTOR_ALL_NUMBER - 1; i > 0; i--)
                {
                        if ((((1 << i) & FileData.haveMotor) == 0) && FileData.coinCount >= additionCoin[i] && ((FileData.remindBuyNewBike & (1 << i)) == 0))
                        {
                                FileData.setGarageIsNew(i);
                                FileData.remindBuyNewBike |= 1 << i;
                                FileData.saveRemindBuyNewBike();
                                isCan = true;
                                break;
                        }
                }
                if (isCan)
                        return true;
                return false;

        }
        /// <summary>
        /// When new levels were unlocked, shows a tip that fades out by itself and reports true so
        /// jumpToLast skips its success counting.
        /// </summary>
        public bool checkIsLockNewLevel()
        {
                if (controler.ct_result.isLockNewLevel)
                {
                        displayTips("New levels unlocked!");
                        return true;
                }
                return false;
        }
        /// <summary>
        /// Returns false, so in jumpToLast only the bike and level checks can hold back the success
        /// counter.
        /// </summary>
        public bool checkRateUs()
        {
                return false;
        }

        /// <summary>
        /// Replaces the tip with the rating panel, moves the click handler to the rate state and
        /// saves the rate flag.
        /// </summary>
        public void diplayRate()
        {
                tipsBackground.SetActive(false);
                notifyResultClickUI(ResultClickUI.STATE.rate);
                rateObj.SetActive(true);
                FileData.saveRate();
        }
        /// <summary>
        /// Runs at most once per result. It replaces the running clip with one that moves straight
        /// to the final height, finishes the count-up from the current value to the full total, and
        /// reveals every row. Update then ends the list once accountSkipTime has passed.
        /// </summary>
        public void skipAccountListDisplay()
        {
                if (!isSkip)
                {
                        skipTime = Time.time;
                        isSkip = true;
                        AnimationClip curveSkip = new AnimationClip();
                        AnimationCurve curveAppear1 = new AnimationCurve();
                        Keyframe[] keysAppear = new Keyframe[2];
                        keysAppear[0].time = 0;
                        keysAppear[0].value = accountParent.transform.position.y;
                        // The duration is half the distance to travel, a speed of 2 units per
                        // second; a list already near its end gives a very short clip.
                        keysAppear[1].time = Mathf.Abs(accountParent.transform.position.y - ((2 * accountList.Count - 1) / 2 * delta + accountAppearOverPosition * 0.36f)) / 2;
                        keysAppear[1].value = (2 * accountList.Count - 1) / 2 * delta + accountAppearOverPosition * 0.36f;
                        curveAppear1.AddKey(keysAppear[0]);
                        curveAppear1.AddKey(keysAppear[1]);
                        curveSkip.SetCurve("", typeof(Transform), "localPosition.y", curveAppear1);
                        accountDisplayAnimation.AddClip(curveSkip, ACCOUNT_DISPLAY_SKIP);
                        accountSkipTime = Mathf.Abs(accountParent.transform.position.y - ((2 * accountList.Count - 1) / 2 * delta + accountAppearOverPosition * 0.36f)) / 2;
                        accountDisplayAnimation.Stop();
                        accountDisplayAnimation.Play(ACCOUNT_DISPLAY_SKIP);
                        isAddCoin = true;
                        addCoinStartTime = Time.time;
                        // Starting from nowCoinCount keeps the shown total from jumping back down.
                        startCoinCount = nowCoinCount;
                        endCoinCount = earnAllCoinCount;
                        addCoinAllTime = accountUnitStayTime * 0.75f;
                        commonClickUI.display(FileData.coinCount, FileData.starCount - controler.ct_result.getStarCount);
                        for (int i = 0; i < accountList.Count; i++)
                                setAhpla(i);

                }
        }
        /// <summary>
        /// Stops the list logic in Update, blocks input for 0.1 s through the wait state, then
        /// canToLast lets the player continue.
        /// </summary>
        public void accountListDisplayOver()
        {
                isAccountList = false;
                float waitTime = 0.1f;
                notifyResultClickUI(ResultClickUI.STATE.wait);
                Invoke("canToLast", waitTime);
        }
        public void canToLast()
        {
                notifyResultClickUI(ResultClickUI.STATE.accountListShow);
        }
        public void canToMain()
        {
                notifyResultClickUI(ResultClickUI.STATE.lastUIShow);
        }
        /// <summary>
        /// Hides everything displayAccount showed, plus the record badges Update may have turned
        /// on.
        /// </summary>
        public void unDisplayAccount()
        {
                accountParent.SetActive(false);

                crashEarned.gameObject.active = false;
                retryCount.gameObject.active = false;
                timeSpend.gameObject.active = false;
                crashEarnedSign.gameObject.active = false;
                retryCountSign.gameObject.active = false;
                timeSpendSign.gameObject.active = false;
                accountNextButtonSign.gameObject.active = false;


                retryCountRecordGui.gameObject.active = false;
                timeSpendRecordGui.gameObject.active = false;
                whileLine.gameObject.active = false;
                accountBackgroundParent.gameObject.active = false;
        }
        /// <summary>
        /// Adds to the saved coin total and writes it straight away; createReulstAccoutList calls
        /// it once with the full earnings.
        /// </summary>
        public void setCoin(int coinCount)
        {

                FileData.coinCount += coinCount;

                FileData.saveCoin();
        }
        public void displayBackground()
        {
                backGround.SetActive(true);
                backGround.animation.Play("backGroundResult");
        }
        public void unDisplayTips()
        {
                tipsBackground.SetActive(false);
                notifyResultClickUI(ResultClickUI.STATE.lastUIShow);
        }
        public void unDisplayRate()
        {
                notifyResultClickUI(ResultClickUI.STATE.lastUIShow);
        }
        /// <summary>
        /// Shows the tip and starts its fade-out immediately; 1.6 s later unDisplayTips hides it
        /// and returns the click handler to lastUIShow.
        /// </summary>
        public void displayTips(string s)
        {
                tipsBackground.SetActive(true);
                tipsContentText.text = s;
                notifyResultClickUI(ResultClickUI.STATE.tips);
                tipsUndisplay();
        }
        public void tipsUndisplay()
        {
                tipsBackground.animation.Play("TipsDisappear");
                Invoke("unDisplayTips", 1.6f);
        }
        /// <summary>
        /// Fills the final panel. In the tutorial it shows tips and allows leaving at once.
        /// Otherwise it sets mission icons, shows stars already held, queues newly earned stars on
        /// the chain, delays leaving until they have animated, and checks the star gate that
        /// decides whether Next is enabled.
        /// </summary>
        public void displayBaseUI()
        {
                Platform.showFreatureView(2);

                nextButtonText.gameObject.active = true;
                retryButtonTex.gameObject.active = true;
                menuButtonText.gameObject.active = true;
                if (!GameData.isTeach)
                {
                        levelDisplayText.gameObject.active = true;
                        levelDisplayText.text = "Level " + (GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT + GameData.smallMapIndex + 1) + " :";
                }
                else
                {
                        levelDisplayText.gameObject.active = false;
                }
                nextButtonPic.gameObject.active = true;
                menuButtonPic.gameObject.active = true;
                retryButtonPic.gameObject.active = true;
                // The tutorial skips the stars: canToMain runs immediately, the menu button is
                // hidden and Next reads CONTINUE.
                if (GameData.isTeach)
                {
                        displayTipsUI();
                        canToMain();
                        nextButtonText.text = "CONTINUE";
                        menuButtonPic.gameObject.active = false;
                        menuButtonText.gameObject.active = false;
                        isNext = true;
                }
                else
                {
                        // The star counters are cleared first because displayBaseUI can run again
                        // after reset.
                        starCount = 0;
                        haveCount = 0;
                        for (int i = 0; i < 3; i++)
                        {
                                missionIsDone[i].gameObject.active = true;
                                missionText[i].gameObject.active = true;
                                // State 1 marks a star held before this run and state 2 one earned
                                // now, which gets the highlight component and animation; other
                                // states show the not-done icon. reset removes the added component
                                // again.
                                switch (controler.ct_result.completeSituation[i])
                                {
                                        case 1: missionIsDone[i].texture = missionPic[1];
                                                starCount++;
                                                haveCount++;
                                                missionText[i].material = null;
                                                break;
                                        case 2: missionIsDone[i].texture = missionPic[1];
                                                starCount++;
                                                missionText[i].gameObject.AddComponent<MissionCompleteDisplay>();
                                                missionIsDone[i].animation.Play("justCompleteMissionTips");
                                                break;
                                        default: missionIsDone[i].texture = missionPic[0];
                                                missionText[i].material = null;
                                                break;

                                }

                                missionText[i].text = controler.ct_mission.missionDestribe[i];
                        }
                        // For missions in states {2, 1, 0}, starCount is 2 and haveCount is 1, so
                        // starAdd[0] is shown at once and starAdd[1] is queued on the chain.
                        getStarCount = starCount - haveCount;
                        for (int i = 0; i < haveCount; i++)

                                starAdd[i].display();
                        for (int i = haveCount; i < starCount; i++)
                                chain.chainList.Add(starAdd[i] as ChildNode);

                        // Gives each queued star 0.5 s plus 0.1 s: two new stars wait 1.1 s before
                        // canToMain allows leaving.
                        float removeTime = (starCount - haveCount) * 0.5f + 0.1f;

                        Invoke("canToMain", removeTime);
                        isNext = true;

                        // Star gates: on the first big map only level index 9 is gated (+20
                        // stars); on later maps index 4 needs +10 and index 9 needs +20 above
                        // mapLockStar. If mapLockStar were 30, index 4 would need 40 saved stars.
                        if (GameData.bigMapIndex == 0)
                        {
                                if (GameData.smallMapIndex == 9 && FileData.starCount < AdjustData.mapLockStar[GameData.bigMapIndex] + 20)
                                {
                                        isNext = false;
                                        mustStarCount = AdjustData.mapLockStar[GameData.bigMapIndex] + 20;
                                }

                        }
                        else
                        {
                                if (GameData.smallMapIndex == 4 && FileData.starCount < AdjustData.mapLockStar[GameData.bigMapIndex] + 10)
                                {
                                        isNext = false;
                                        mustStarCount = AdjustData.mapLockStar[GameData.bigMapIndex] + 10;
                                }
                                if (GameData.smallMapIndex == 9 && FileData.starCount < AdjustData.mapLockStar[GameData.bigMapIndex] + 20)
                                {
                                        isNext = false;
                                        mustStarCount = AdjustData.mapLockStar[GameData.bigMapIndex] + 20;
                                }
                        }
                        // The Next button's texture and text colour show whether the gate allows
                        // moving on.
                        if (isNext)
                        {
                                nextButtonPic.texture = picBackground[0];
                                nextButtonText.color = Color.blue;
                        }
                        else
                        {
                                nextButtonPic.texture = picBackground[1];
                                nextButtonText.color = Color.black;
                        }




                }

        }

        /// <summary>
        /// Groups switched as a whole: displayAccount shows AccountShowObjs and hides LastShowObjs,
        /// and jumpToLast does the reverse.
        /// </summary>
        public GameObject[] AccountShowObjs;
        public GameObject[] LastShowObjs;





        /// <summary>
        /// Prepares for the next result: rebuilds the row pool as inactive objects, clears the
        /// steps and totals, restores the record indexes to -1, and resets mission icons, stars and
        /// the chain. It must run before createReulstAccoutList is called again.
        /// </summary>
        public void reset()
        {
                for (int i = 0; i < 20; i++)
                {
                        DestroyImmediate(accountListArray[i].gameObject);
                }
                // Moving the list back to the origin keeps the next appear clip from starting at
                // the old scroll position.
                accountParent.transform.position = Vector3.zero;
                resultAllGui.SetActive(false);

                accountCoinCount.Clear();
                accountList.Clear();
                earnAllCoinCount = 0;
                nowCoinCount = 0;
                timeSpendIndex = retryCountIndex = -1;

                earnCount = 0;
                isSkip = false;
                // Fresh instances replace the destroyed rows, so rows from the previous result are
                // not reused.
                for (int i = 0; i < 20; i++)
                {
                        accountListArray[i] = Instantiate(baseAccountUnit) as GameObject;
                        accountListArray[i].SetActive(false);
                }
                accountListArrayIndex = 0;
                //extraCount
                extraCount = 0;
                // Removes the highlight added for newly earned missions and sets the icons to half
                // alpha.
                for (int i = 0; i < 3; i++)
                {
                        DestroyImmediate(missionText[i].gameObject.GetComponent<MissionCompleteDisplay>());
                        missionIsDone[i].color = new Color(missionIsDone[i].color.r, missionIsDone[i].color.g, missionIsDone[i].color.b, 0.5f);
                }
                for (int i = 0; i < 3; i++)
                {
                        starAdd[i].reset();
                }
                chain.reset();

        }


        /// <summary>
        /// Hands out the next pooled row, names it after its label and parents it under
        /// accountParent so the position clips move it with the list. The slot index is not
        /// bounds-checked against the 20-slot pool.
        /// </summary>
        public AccountUnit addAcountRecord(string name)
        {
                GameObject temp = accountListArray[accountListArrayIndex];
                accountListArrayIndex++;
                temp.name = name;
                temp.transform.parent = accountParent.transform;
                accountList.Add(temp.GetComponent<AccountUnit>());
                return temp.GetComponent<AccountUnit>();
        }
        /// <summary>
        /// The state is written before the object is activated, so the click handler has the state
        /// once it becomes active.
        /// </summary>
        public void notifyResultClickUI(ResultClickUI.STATE state)
        {
                resultClickUI.resultState = state;
                resultClickUI.gameObject.SetActive(true);
        }
        /// <summary>
        /// Each frame it advances the coin count-up and, while the list is showing, starts clips
        /// and reveals rows on their timetable, or ends the list after a skip.
        /// </summary>
        void Update()
        {

                if (isAddCoin)
                {
                        if ((Time.time - addCoinStartTime) < addCoinAllTime)
                        {

                                // Linear interpolation: with start 40, end 60 and 0.09375 s
                                // elapsed of 0.1875 s, the total shows 50. The number sound is
                                // played on every frame of the tween.
                                nowCoinCount = startCoinCount + (int)((Time.time - addCoinStartTime) / (addCoinAllTime) * (endCoinCount - startCoinCount));
                                controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
                        }
                        else
                        {
                                nowCoinCount = endCoinCount;
                                isAddCoin = false;
                                controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
                        }
                        crashEarned.text = "" + nowCoinCount;
                }
                if (isAccountList)
                {
                        if (!isSkip)
                        {
                                // Each guard opens a time window and checks IsPlaying, so the clip
                                // starts once when its window opens and is not restarted every
                                // frame.
                                if ((Time.time - startDisplayAccountListTime) >= accountAppearTime && (Time.time - startDisplayAccountListTime) < accountAppearTime + accountAnimationTime && !accountDisplayAnimation.IsPlaying(ACCOUNT_DISPLAY_SHOWING))
                                {
                                        accountDisplayAnimation.wrapMode = WrapMode.Once;
                                        accountDisplayAnimation.Play(ACCOUNT_DISPLAY_SHOWING);
                                }
                                if ((Time.time - startDisplayAccountListTime) >= accountAppearTime + accountAnimationTime && (Time.time - startDisplayAccountListTime) < accountAppearTime + accountAnimationTime + accountOverTime && !accountDisplayAnimation.IsPlaying(ACCOUNT_DISPLAY_OVER))
                                {
                                        accountDisplayAnimation.wrapMode = WrapMode.Once;
                                        accountDisplayAnimation.Play(ACCOUNT_DISPLAY_OVER);
                                }
                                // Step n is due 1 + 0.4n s after the list started, which matches
                                // key 2n of the showing clip, so each row lights up as the list
                                // stops on it.
                                if (earnCount < accountCoinCount.Count && (Time.time - startDisplayAccountListTime) >= accountAppearTime + (earnCount) * accountUnitStayTime + (earnCount) * accountUnitMoveTime)
                                {
                                        // The trailing extraCount steps are record bonuses with no
                                        // row, so they only add coins and show their badge.
                                        if (earnCount < accountCoinCount.Count - extraCount)
                                        {
                                                lightAcross.gameObject.active = true;
                                                lightAcross.animation.Stop();
                                                lightAcross.animation.wrapMode = WrapMode.Once;
                                                lightAcross.animation.Play("Acorss");
                                                setAhpla(earnCount);
                                        }
                                        addCoin(earnCount);
                                        // Record badges appear in step with their bonus coins; a
                                        // step matches at most one of the two indexes.
                                        if (earnCount == timeSpendIndex)
                                        {
                                                timeSpendRecordGui.gameObject.active = true;
                                                timeSpendRecordGui.animation.Play("smallRecord");
                                        }
                                        else if (earnCount == retryCountIndex)
                                        {
                                                retryCountRecordGui.gameObject.active = true;
                                                retryCountRecordGui.animation.Play("smallRecord");
                                        }
                                        earnCount++;
                                }
                                // The list ends after all three clips, plus 0.2 s for each record
                                // bonus step.
                                if ((Time.time - startDisplayAccountListTime) > accountAppearTime + accountAnimationTime + accountOverTime + extraCount * 0.2f)
                                        accountListDisplayOver();
                        }
                        else if ((Time.time - skipTime) > accountSkipTime)
                        {
                                // accountListDisplayOver clears isAccountList, so this branch runs
                                // once; it then shows any record badges the skip jumped past.
                                accountListDisplayOver();
                                if (!retryCountRecordGui.gameObject.active && retryCountIndex != -1)
                                {
                                        retryCountRecordGui.gameObject.active = true;
                                        retryCountRecordGui.animation.Play("smallRecord");
                                }
                                if (!timeSpendRecordGui.gameObject.active && timeSpendIndex != -1)
                                {
                                        timeSpendRecordGui.gameObject.active = true;
                                        timeSpendRecordGui.animation.Play("smallRecord");
                                }
                        }
                }




        }

}
