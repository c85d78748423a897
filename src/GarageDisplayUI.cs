/*
 * Drives the garage screen: the 3D model of the selected motor, its buy price or upgrade panel,
 * per-level progress bars and an animated pending-cost counter. Pending upgrades live in
 * levelProgessExtra and levelUpAllCost; addLevelUpThisLevel and glusThisLevel change them, and
 * accountCost charges FileData coins and stores each level with FileData.levelMotor. Any change of
 * displayMotorIndex is followed by displayThisMotor, which rebuilds the model when the index
 * differs from oldDisplayMotorIndex, records the choice with FileData.chooseMotor and refreshes
 * the level display. Update animates the bars and the counter by interpolating from a start value
 * to an end value over a duration measured from a recorded Time.time, and turns the motor while
 * isDiaplay is true.
 */
using System;
using UnityEngine;

public class GarageDisplayUI : MonoBehaviour {
	
	
	public MainUI mainUI;
	public GarageClickUI garageClickUi;
	public LoadingUI loadingUi;
	public GarageMotorLevelUp garageMotorLevelUp;
	public RotateCamera rotateCamera;
	public Transform motorInitTran;
	public GameObject up;
	public GameObject down;
	public GameObject right;
	public GameObject left;
	public GameObject middle;
	public GameObject background;
	public UILabel sign;
	public UISprite upgradePic;
	public UISprite ok_nextPic;
	public UILabel upgradeText;
	public UILabel ok_nextText;
	public UILabel motorDestribeText;
	
	public GameObject levelUpCost;
	public UILabel levelUpCostText;
	public GameObject motorCostBackground;
	public UILabel motorCostText;
	public GameObject leftMotorPic;
	public GameObject rightMotorPic;	
	
	public GameObject[] levelUp = new GameObject[(AdjustData.MOTOR_ALL_NUMBER - 1) * 2];
	public GameObject motorObj;
	public GameObject motorDownObj;
	public bool isStartRotateMotor = false;
	public bool isDiaplay = false;
	/// <summary>
	/// startRotateMotorTime marks the last drag or release; Update ends the drag phase one second
	/// after it.
	/// </summary>
	public float startRotateMotorTime;
	public bool isStopRotateMotor = false;
	public float rotateAngle;
	public float taragRotateAngle;
	
	public float startCoin = 0.0f;
	public float endCoin = 0.0f;
	public float nowCoin = 0.0f;
	public float coinChangeTime = 0.0f;					// 金币变化的起始时间
	public float coinChangeAllTime = 0.0f;					// 金币变化整个的时间
	
	public UISprite[] levelProgress;
	/// <summary>
	/// Per-level tween state for the progress bars, advanced in Update.
	/// </summary>
	public float[] startLevelProgress = new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] nowLevelProgress = new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] endLevelProgress = new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] levelProgressChangeTime = new float[AdjustData.MOTOR_ALL_NUMBER];
	public float[] levelProgressAllTime = new float[AdjustData.MOTOR_ALL_NUMBER];
	/// <summary>
	/// Bar tween rate in fractions per second: a full bar from 0 to 1 takes 1 / 0.8 = 1.25 s.
	/// </summary>
	private float speed = 0.8f;
	public UISprite[] levelProgressBackground;
	public UILabel levelRetryCountText;
	private int smallRetryCount;
	private int bigRetryCount;
	public int levelUpAllCost = 0;						// 升级需要的价格
	
	public int displayMotorIndex = -1;
	public int oldDisplayMotorIndex = -1;
	/// <summary>
	/// Idle spin rate in degrees per second, also used as the easing rate in rotateMotor.
	/// </summary>
	private float ownRotateAngle = 12.0f;
	
	/// <summary>
	/// Upgrade steps chosen but not yet paid, per level; cleared after payment and whenever the
	/// common view is rebuilt.
	/// </summary>
	public int[] levelProgessExtra = new int[AdjustData.MOTOR_ALL_NUMBER];
	
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	/// <summary>
	/// Set by displayGarage; exit and ok go to the main menu when it is 0 and to the loading screen
	/// otherwise. makeMotor and unDisplayGarage also overwrite it with a motor index.
	/// </summary>
	public int index;
	
	public bool isDisplay;
	
	/// <summary>
	/// Reads field 25 of the first two lines of the motorProperty text resource, so that resource
	/// needs at least two lines of at least 26 fields each.
	/// </summary>
	void Start() {
		TextAsset cfgs = Resources.Load("Motor/data/motorProperty") as TextAsset;
		string[] lines = cfgs.text.Split(GlobalDefine.Seperator_Para_Array);
		string[] properties = lines[0].Split(GlobalDefine.Seperator_Part_Array);
		smallRetryCount = (int)Func.parseStr(properties[25]);
		properties = lines[1].Split(GlobalDefine.Seperator_Part_Array);
		bigRetryCount = (int)Func.parseStr(properties[25]);
	}
	
	public void addLevelUpThisLevel(int level) {
		// The step cost is looked up at the count before the increment, that is, the price of the
		// step being added.
		displayCostCoinChange(levelUpAllCost, levelUpAllCost + garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]));
		levelUpAllCost += garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]);
		levelProgessExtra[level]++;
		displayLevelUpPic();
		setLevelProgress();
	}
	
	public void buyMotor() {
		// Coins are checked against the buy price before anything is written; on success the coins
		// are saved, the motor is granted and the view is redrawn.
		int buyCost = garageMotorLevelUp.motorBuyCost[displayMotorIndex];
		if (FileData.coinCount >= buyCost) {
			// resume the advert
			if (displayMotorIndex == 2) {
				// Moves the stored loading time back by limitDay + 1 days and saves it, keeping
				// limitUi in step with the same value.
				DateTime dateTime = DateTime.Parse(FileData.loadingTime).AddDays(-AdjustData.limitDay - 1);
				FileData.loadingTime = dateTime.ToString();
				FileData.saveLoadTime();
				mainUI.limitUi.loadTime = dateTime;
			}
			FileData.coinCount -= buyCost;
			FileData.saveCoin();
			FileData.getMotor(displayMotorIndex);
			displayThisMotor();
			commonClickUI.display();
			mainUI.myAudio.motorBoomChoice(GameData.motorIndex);
			Platform.buyCarFlurrySend("buy car : " + GameData.motorIndex);
		} else {
			// add the store
			commonClickUI.storeUi.displayStoreUi();
			Platform.clickStoreFlurrySend("click store from garage buy car!");
			// isPurchase blocks every GarageClickUI handler and the idle spin while the store is
			// open.
			commonClickUI.isPurchase = true;
		}
	}
	
	/// <summary>
	/// The tween starts from the shown value nowCoin rather than from before, so an interrupted
	/// count carries on from where it is; the number-add sound plays only when the total does not
	/// fall.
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
	
	public void accountCost() {
		// Each level's pending count is written for GameData.motorIndex, then the counter counts
		// down to 0 and all pending state is cleared.
		if (FileData.coinCount >= levelUpAllCost) {
			FileData.coinCount -= levelUpAllCost;
			FileData.saveCoin();
			for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
				FileData.levelMotor(GameData.motorIndex, i, levelProgessExtra[i]);
			}
			displayCostCoinChange(levelUpAllCost, 0.0f);
			levelUpAllCost = 0;
			garageMotorLevelUp.reset();
			levelProgessExtra[0] = levelProgessExtra[1] =
				levelProgessExtra[2] = levelProgessExtra[3] = 
					levelProgessExtra[4] = 0;
			displayLevelUpPic();
			setLevelProgress();
			commonClickUI.display();
		} else {
			// add the store
			commonClickUI.storeUi.displayStoreUi();
			commonClickUI.isPurchase = true;
			Platform.clickStoreFlurrySend("click store from garage level up!");
		}
	}
	
	/// <summary>
	/// The order matters: displayGarageCommon resets pending state and shows GameData.motorIndex,
	/// then getCommonUI makes sure the shared UI exists.
	/// </summary>
	public void displayGarage(int index) {
		gameObject.SetActive(true);
		this.index = index;
		commonClickUI.display();
		down.SetActive(true);
		up.SetActive(true);
		down.animation.Play("DownAppear");
		up.animation.Play("UpAppear");
		middle.animation.Play("RightAppear");
		background.animation.Play("BackgroundAppear");
		garageMotorLevelUp.reset ();
		displayGarageCommon();
		getCommonUI ();
		Invoke ("setDisplayTrue", 0.2f);
		rotateCamera.startLookAtMotor ();
		// When FileData.garageIsNew is nonzero and the garage was opened with index 0, that motor
		// is shown instead of the current one.
		if ((FileData.garageIsNew != 0) && (index == 0)) {
			displayMotorIndex = FileData.garageIsNew;
			displayThisMotor();
		}
		mainUI.myAudio.motorBoomChoice(displayMotorIndex);
	}
	
	public void displayGarageCommon() {
		if (index == 0) {
			ok_nextText.text = "ok";
		} else {
			ok_nextText.text = "next";
		}
		left.SetActive(true);
		upgradePic.gameObject.SetActive (true);
		upgradeText.text = "UPGRADE";
		upgradeText.gameObject.SetActive (true);
		motorDestribeText.gameObject.SetActive (true);
		
		// set the destribe string
		string destribe = garageMotorLevelUp.motorDestribeStr[GameData.motorIndex];
		// Text before '+' stays on the first line, and the text after it, minus its last
		// character, goes on an indented second line; for example, "ab+cd!" becomes "ab", a
		// newline, then "cd".
		if (destribe.IndexOf('+') == -1) {
			motorDestribeText.text = destribe;
		} else {
			motorDestribeText.text = destribe.Substring(0, destribe.IndexOf('+')) + "\n               " 
				+ destribe.Substring(destribe.IndexOf('+') + 1, destribe.Length - 2 - destribe.IndexOf('+'));
		}
		
		levelUpCost.gameObject.SetActive(false);
		levelUpCostText.gameObject.SetActive(false);
		for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++) {
			levelUp[i].SetActive(false);
		}
		for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
			nowLevelProgress[i] = 0.0f;
		}
		// Leaves upgrade mode and drops unpaid steps without charging; bars tween from 0 to their
		// current values.
		garageClickUi.state = 0;
		levelUpAllCost = 0;
		levelProgessExtra[0] = levelProgessExtra[1] =
				levelProgessExtra[2] = levelProgessExtra[3] = 
					levelProgessExtra[4] = 0;
		setLevelProgress();
		displayMotorIndex = GameData.motorIndex;
		displayThisMotor();
	}
	
	/// <summary>
	/// Queries every upgradable level with its pending count; the returned flags are not kept here.
	/// </summary>
	public void displayLevelUpPic() {
		for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
			garageMotorLevelUp.isThisLevelCanLevelUp(i, levelProgessExtra[i]);
		}
	}
	
	public void getCommonUI() {
		// The shared UI is created once, parented under up, tagged for the garage and given a back
		// reference before it is shown.
		if (commonClickObj == null) {
			commonClickObj = GameObject.Instantiate(Resources.Load("GUI/Common/Common")) as GameObject;
			commonClickUI = commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent = up.transform;
			commonClickUI.init();
			commonClickUI.setSign(UiSign.COMMON_UI_GARAGE);
			commonClickUI.garageDisplayUi = this;
			commonClickObj.SetActive(false);
		}
		commonClickUI.display();
	}
	
	public void glusThisLevel(int level) {
		// Decrementing first means the cost is looked up at the lower count, the same amount
		// addLevelUpThisLevel added for that step; for example, going from 2 to 1 subtracts the
		// cost at count 1.
		levelProgessExtra[level] --;
		displayCostCoinChange(levelUpAllCost, levelUpAllCost - garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]));
		levelUpAllCost -= garageMotorLevelUp.levelUpThisLevelCost(level, levelProgessExtra[level]);
		displayLevelUpPic();
		setLevelProgress();
	}
	
	public void makeMotor() {
		index = GameData.motorIndex;
		motorObj = Func.resourceLoad("Motor/motor" + index);
		motorObj = GameObject.Instantiate(motorObj) as GameObject;
		motorObj.transform.position = motorInitTran.position;
		motorObj.transform.rotation = motorInitTran.rotation;
		// Records the spawned index so displayThisMotor only rebuilds the model when the selection
		// really changes.
		oldDisplayMotorIndex = displayMotorIndex;
	}
	
	public void displayThisMotor() {
		for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
			nowLevelProgress[i] = 0.0f;
		}
		int index = displayMotorIndex;
		// Arrows: the left one is hidden on the first motor and the right one on the last.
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
		
		// set the talk
		garageMotorLevelUp.motorNowIndex = displayMotorIndex;
		// Unbought motors show their price from motorBuyCost; bought ones hide it.
		if (FileData.isMotorBuy(index)) {
			motorCostText.gameObject.SetActive(false);
			motorCostBackground.gameObject.SetActive(false);
		} else {
			motorCostText.gameObject.SetActive(true);
			motorCostText.text = "" + garageMotorLevelUp.motorBuyCost[index];
			motorCostBackground.gameObject.SetActive(true);
		}
		
		// recreate the motor
		if (oldDisplayMotorIndex != displayMotorIndex) {
			GameObject.DestroyImmediate(motorObj);
			motorObj = Func.resourceLoad("Motor/motor" + index);
			motorObj = GameObject.Instantiate(motorObj) as GameObject;
			motorObj.transform.position = motorInitTran.position;
			motorObj.transform.rotation = motorInitTran.rotation;
			motorDownObj.transform.eulerAngles = new Vector3(270.0f, 0.0f, 0.0f);
			oldDisplayMotorIndex = displayMotorIndex;
		}
		
		FileData.chooseMotor(index);

		garageMotorLevelUp.changeMotor (displayMotorIndex);
		displayLevelUpPic();
		setLevelProgress();
		// set the destribe string
		string destribe = garageMotorLevelUp.motorDestribeStr[index];
		if (destribe.IndexOf('+') == -1) {
			motorDestribeText.text = destribe;
		} else {
			motorDestribeText.text = destribe.Substring(0, destribe.IndexOf('+')) + "\n               " 
				+ destribe.Substring(destribe.IndexOf('+') + 1, destribe.Length - 2 - destribe.IndexOf('+'));
		}
	}
	
	/// <summary>
	/// Switches to upgrade mode with state 1; nowCoin is zeroed so the first cost tween counts up
	/// from 0.
	/// </summary>
	public void displayUpgrage() {
		ok_nextText.text = "ok";
		levelUpCost.gameObject.SetActive(true);
		levelUpCostText.gameObject.SetActive(true);
		levelUpCostText.text = "0";
		for (int i = 0; i < (AdjustData.MOTOR_ALL_NUMBER - 1) * 2; i++) {
			levelUp[i].SetActive(true);
		}
		displayLevelUpPic();
		upgradeText.text = "CANCEL";
		motorDestribeText.gameObject.SetActive (false);
		left.SetActive(false);
		garageClickUi.state = 1;
		nowCoin = 0.0f;
	}
	
	public void setDisplayTrue() {
		isDisplay = true;
	}
	
	public void unDisplayUpgrade() {
		// Rebuilding the common view discards all pending steps and sets state back to 0.
		displayGarageCommon();
	}
	
	public void setLevelProgress() {
		// set the level upgrade prop
		for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
			float percent = garageMotorLevelUp.getThisLevelPercent(i, levelProgessExtra[i]);
			this.startLevelProgress[i] = nowLevelProgress[i];
			endLevelProgress[i] = percent;
			levelProgressChangeTime[i] = Time.time;
			// Duration is the distance divided by speed; for example, moving from 0.2 to 0.6 takes
			// 0.4 / 0.8 = 0.5 s.
			levelProgressAllTime[i] = System.Math.Abs((endLevelProgress[i] - startLevelProgress[i]) / speed);
		}
		
		// set the show / retry prop
		levelRetryCountText.text = "" + (garageMotorLevelUp.motorNowIndex + 4);
		for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
			float percent = garageMotorLevelUp.getThisLevelAllPercent(i);
			// Background bars are drawn at once, 145 pixels per full level, truncated: a value of
			// 0.5 gives 72.
			levelProgressBackground[i].width = (int)(145.0f * percent);
		}
	}
	
	public void stopRotateMotor() {
		// Restarting the timer gives the coast-down its full one-second window from the release.
		isStopRotateMotor = true;
		startRotateMotorTime = Time.time;
	}
	
	public void rotateMotor(float angle) {
		taragRotateAngle = angle;
		// Eases toward the drag target by 12 × deltaTime per call; the motor and its base turn
		// together, and only when the shown motor is GameData.motorIndex.
		rotateAngle = Mathf.Lerp(rotateAngle, taragRotateAngle, ownRotateAngle * Time.deltaTime);
		startRotateMotorTime = Time.time;
		isStartRotateMotor = true;
		isStopRotateMotor = false;
		if ((motorObj != null) && (GameData.motorIndex == displayMotorIndex)) {
			motorObj.transform.eulerAngles = new Vector3(motorObj.transform.eulerAngles.x, 
				motorObj.transform.eulerAngles.y - rotateAngle , motorObj.transform.eulerAngles.z);
			motorDownObj.transform.eulerAngles = new Vector3(motorDownObj.transform.eulerAngles.x, 
				motorDownObj.transform.eulerAngles.y - rotateAngle , motorDownObj.transform.eulerAngles.z);
		}
	}
	
	public void unDisplayGarage() {
		gameObject.SetActive(false);
		isDisplay = false;
		down.SetActive(false);
		up.SetActive(false);
		middle.animation.Play("RightDisappear");
		// After FileData.setGameData the shown index falls back to GameData.motorIndex; the model
		// is rebuilt if it differs, otherwise it and its base return to their initial rotations.
		FileData.setGameData ();
		displayMotorIndex = GameData.motorIndex;
		index = displayMotorIndex;
		if (oldDisplayMotorIndex != displayMotorIndex) {
			GameObject.DestroyImmediate(motorObj);
			motorObj = Func.resourceLoad("Motor/motor" + index);
			motorObj = GameObject.Instantiate(motorObj) as GameObject;
			motorObj.transform.position = motorInitTran.position;
			motorObj.transform.rotation = motorInitTran.rotation;
			oldDisplayMotorIndex = displayMotorIndex;
			motorDownObj.transform.eulerAngles = new Vector3(270.0f, 0.0f, 0.0f);
		} else {
			motorDownObj.transform.eulerAngles = new Vector3(270.0f, 0.0f, 0.0f);
			motorObj.transform.rotation = motorInitTran.rotation;
		}
		isDiaplay = false;
		rotateCamera.startRotate();
	}
	
	// Update is called once per frame
	void Update () {		
		if (isDiaplay == true) {
			if (isStartRotateMotor == true) {
				if (Time.time - startRotateMotorTime > 1.0f) {
					isStartRotateMotor = false;
				}
				if (isStopRotateMotor == true) {
					// Coast-down adds rotateAngle × 0.15 × (1 − elapsed) per frame, shrinking
					// linearly to 0 at one second; for example, rotateAngle 10 at 0.4 s gives 0.9
					// degrees.
					float testPara = (1.0f - (Time.time - startRotateMotorTime));
					float addAngle = rotateAngle * 0.15f * testPara;
					if ((motorObj != null) && (GameData.motorIndex == displayMotorIndex)) {
						motorObj.transform.eulerAngles = new Vector3(motorObj.transform.eulerAngles.x, 
						                    motorObj.transform.eulerAngles.y - addAngle, motorObj.transform.eulerAngles.z);
						motorDownObj.transform.eulerAngles = new Vector3(motorDownObj.transform.eulerAngles.x, 
							motorDownObj.transform.eulerAngles.y - addAngle , motorDownObj.transform.eulerAngles.z);
					}
				}
			}
			// With no drag, no store and the chosen motor shown, motor and base spin at 12 degrees
			// per second.
			if ((isStartRotateMotor == false) && (commonClickUI != null) && (commonClickUI.isPurchase == false)
				&& (motorObj != null) && (GameData.motorIndex == displayMotorIndex)) {
				
				motorObj.transform.eulerAngles = new Vector3(motorObj.transform.eulerAngles.x, 
					motorObj.transform.eulerAngles.y - ownRotateAngle * Time.deltaTime, motorObj.transform.eulerAngles.z);
				motorDownObj.transform.eulerAngles = new Vector3(motorDownObj.transform.eulerAngles.x, 
					motorDownObj.transform.eulerAngles.y - ownRotateAngle * Time.deltaTime, motorDownObj.transform.eulerAngles.z);
			}
		}
		
		for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER - 1; i++) {
			// A zero duration means the bar is idle, so its width is not rewritten; when a tween
			// ends the duration is zeroed and the end value is kept.
			if (levelProgressAllTime[i] != 0.0f) {
				if (Time.time - levelProgressChangeTime[i] < levelProgressAllTime[i]) {
					nowLevelProgress[i] = startLevelProgress[i] 
						+ (endLevelProgress[i] - startLevelProgress[i]) * (Time.time - levelProgressChangeTime[i]) / levelProgressAllTime[i];
				} else {
					levelProgressAllTime[i] = 0.0f;
					nowLevelProgress[i] = endLevelProgress[i];
				}
				levelProgress[i].width = (int)(145.0f * nowLevelProgress[i]);
			}
		}
		if (coinChangeAllTime != 0.0f) {
			if ((Time.time - coinChangeTime) < coinChangeAllTime) {
				// The counter is truncated to whole coins each frame; for example, 0 to 300 over
				// 0.5 s shows 150 at 0.25 s. It is clamped at 0, and the count sound stops when
				// the tween ends.
				nowCoin = (int)(startCoin + (endCoin - startCoin) * (Time.time - coinChangeTime) / coinChangeAllTime);
			} else {
				coinChangeAllTime = 0.0f;
				nowCoin = (int)endCoin;
				mainUI.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_NUMBERADD);
			}
			if (nowCoin < 0.0f) {
				nowCoin = 0.0f;
			}
			levelUpCostText.text = "" + nowCoin;
		}
	}
}
