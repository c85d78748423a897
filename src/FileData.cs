/*
 * Keeps the player's saved progress and settings in static fields, each paired with a PlayerPrefs
 * key string. init() builds the indexed key arrays, loads every value with its default, copies the
 * chosen bike and rider into GameData, and then calls the other subsystems' init methods. Unlock
 * and ownership state is kept as int bitmasks: bit i of bigMapPassed, haveMotor or havePerson
 * marks entry i, and smallMapPassed[b] holds one bit per stage of big map b. Most setters update
 * the static field, write it to PlayerPrefs and call Save straight away. init must run first,
 * because the indexed key arrays hold null until it fills them.
 */
using UnityEngine;

public class FileData : MonoBehaviour {
	
	// 玩家使用几号摩托车
	public static string USING_MOTOR = "useMotor";
	public static int usingMotor;
	
	// 玩家拥有摩托车情况
	public static string HAVE_MOTOR = "haveMotor";
	/// <summary>
	/// Ownership bitmask where bit i set means motor i is owned; the init default of 1 means only
	/// motor 0 is owned.
	/// </summary>
	public static int haveMotor;
	
	// 玩家升级摩托车情况
	public static string[,] MOTOR_PROPERTY = new string[AdjustData.MOTOR_ALL_NUMBER, 5];
	/// <summary>
	/// Upgrade levels per motor, where columns 0 to 4 feed GameData's speed, acceleration,
	/// motorFixbleLevel, stability and retry-count levels, as copied in setGameData.
	/// </summary>
	public static int[,] motorProperty = new int[AdjustData.MOTOR_ALL_NUMBER, 5];
	
	// 玩家使用几号人物
	public static string USING_PERSON = "usePerson";
	public static int usingPerson;
	
	// 玩家拥有人物情况
	public static string HAVE_PERSON = "havePerson";
	public static int havePerson;
	
	// 玩家通过大关的情况
	public static string BIG_MAP_PASSED = "bigMapPass";
	/// <summary>
	/// Bitmask of playable big maps; the init default of 1 unlocks only big map 0.
	/// </summary>
	public static int bigMapPassed;
	
	// 玩家通过小关的情况
	public static string[] SMALL_MAP_PASSED = new string[AdjustData.BIG_MAP_COUNT];
	public static int[] smallMapPassed = new int[AdjustData.BIG_MAP_COUNT];
	
	// 玩家小关的指定信息
	public static string[,] SMALL_MAP_SITUATION = new string[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	public static string[,] SMALL_MAP_LESS_TIME = new string[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	public static string[,] SMALL_MAP_LESS_COUNT = new string[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	
	public static int[,] smallMapSituation = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	/// <summary>
	/// A best time of -1 means no record yet; setSmallMapLessTime relies on this marker.
	/// </summary>
	public static float[,] smallMapLessTime = new float[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	/// <summary>
	/// A best count of -1 means no record yet, the same marker used by setSmallMapLessCount.
	/// </summary>
	public static int[,] smallMapLessCount = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	
	// 玩家有几颗星星
	public static string STAR_COUNT = "starCount";
	public static int starCount;
	
	// 玩家有几个金币
	public static string COIN_COUNT = "coinCount";
	public static int coinCount;
	
	// 音乐设置
	public static string MUSIC = "music";
	public static int music;
	
	// 音效设置
	public static string SOUNDS = "sound";
	public static int sounds;
	
	// 是否使用重力
	public static string IS_USE_GRAVITY = "isUseGravity";
	public static int isUseGravity;
	
	// 记录上次读取数据的时间
	public static string LOADING_TIME = "loadingTime";
	public static string loadingTime;
	
	// 车库的新标志
	public static string GARAGE_IS_NEW = "garageIsNew";
	public static int garageIsNew = 0;
	
	// 提示玩家买新车
	public static string REMIND_BUY_NEW_BIKE = "remindBuyNewBike";
	public static int remindBuyNewBike = 0;
	
	// 评论次数
	public static string RATE_ADD_COUNT = "rateAddCount";
	public static int rateAddCount = 0;
	
	// 是否已评论
	public static string IS_RATE = "isRate";
	public static int isRate = 0;
	
	// 载入次数
	public static string LOADING_COUNT = "loadingCount";
	public static int loadingCount = 0;
	
	// 每日载入次数
	public static string DAILY_LOADING_COUNT = "dailyLoadingCount";
	public static int dailyLoadingCount = 0;
	
	// 边界
	public static string BOUNDS = "bounds";
	public static float bounds = 0.0f;
	
	// 是否有广告
	public static string ADFREE = "adFree";
	public static int adFree = 0;
	
	// 限定成就
	public static string[] LIMIT_RECORDM = new string[4];
	/// <summary>
	/// Flags that setRecord sets to 1; nothing in this class clears them.
	/// </summary>
	public static int[] limitRecormd = new int[4];
	
	/// <summary>
	/// 检查某个大关是否能玩
	/// </summary>
	public static bool checkBigMapCanPlay(int bigMapIndex) {
		// Tests one bit of the mask, so with bigMapPassed = 0b101, maps 0 and 2 are playable and
		// map 1 is not. C# masks the shift count to 5 bits, so index 32 tests bit 0.
		return(bigMapPassed & (1 << bigMapIndex)) != 0;
	}
	
	/// <summary>
	/// 检查某个小关是否能玩
	/// </summary>
	public static bool checkSmallMapCanPlay(int bigMapIndex, int smallMapIndex) {
		return(smallMapPassed[bigMapIndex] & (1 << smallMapIndex)) != 0;
	}
	
	/// <summary>
	/// 选择摩托
	/// </summary>
	public static void chooseMotor(int index) {
		// An owned motor is persisted and fully applied through setGameData. An unowned one leaves
		// usingMotor and GameData.motorIndex unchanged and only re-copies the current motor's
		// levels.
		if(isMotorBuy(index)) {
			// 若果已经买了
			usingMotor = index;
			PlayerPrefs.SetInt(USING_MOTOR, usingMotor);
			PlayerPrefs.Save();
			setGameData();
		} else {
			// 没买就用默认摩托
			GameData.motorSpeedLevel = motorProperty[usingMotor, 0];
			GameData.motorAccLevel = motorProperty[usingMotor, 1];
			GameData.motorFixbleLevel = motorProperty[usingMotor, 2];
			GameData.stablityLevel = motorProperty[usingMotor, 3];
			GameData.retryCountLevel = motorProperty[usingMotor, 4];
		}
	}
	
	/// <summary>
	/// 选择人物
	/// </summary>
	public static void choosePerson(int index) {
		usingPerson = index;
		PlayerPrefs.SetInt(USING_PERSON, usingPerson);
		PlayerPrefs.Save();
		GameData.bikerIndex = usingPerson;
	}
	
	public static void debugLogMessage() {
	}
	
	/// <summary>
	/// Returns the index of the highest set bit within the first BIG_MAP_COUNT bits, so 0b0110
	/// gives 2. An empty mask or only bit 0 both give 0.
	/// </summary>
	public static int getBigMapMax() {
		int temp = 0;
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
			if((bigMapPassed & (1 << i)) != 0) {
				temp = i;
			}
		}
		return temp;
	}
	
	/// <summary>
	/// 买摩托
	/// </summary>
	public static void getMotor(int index) {
		// index & 0x1f keeps the shift in 0..31, so index 33 marks bit 1 and aliases motor 1.
		haveMotor = haveMotor | (1 << (index & 0x1f));
		PlayerPrefs.SetInt(HAVE_MOTOR, haveMotor);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 买人
	/// </summary>
	public static void getPerson(int index) {
		havePerson = havePerson | (1 << (index & 0x1f));
		PlayerPrefs.SetInt(HAVE_PERSON, havePerson);
		PlayerPrefs.Save();
	}
	
	public static void init() {
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
			SMALL_MAP_PASSED[i] = "smallMapPassed" + i;
		}
		
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
			for(int j = 0; j < 5; j++) {
				// j is always a single digit, so each (i, j) pair yields a distinct key such as
				// "motorProperty23".
				MOTOR_PROPERTY[i, j] = "motorProperty" + i + j;
			}
		}
		
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
			for(int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++) {
				// These key strings name data already saved on the device, so changing their text
				// orphans values stored under the old keys.
				SMALL_MAP_SITUATION[i, j] = "smallMapSutiation" + i + j;
				SMALL_MAP_LESS_TIME[i, j] = "smallMapLessTime" + i + j;
				SMALL_MAP_LESS_COUNT[i, j] = "smallMapLessCount" + i + j;
			}
		}
		
		for(int i = 0; i < 4; i++) {
			LIMIT_RECORDM[i] = "limitRecord" + i;
		}
		
		usingMotor = PlayerPrefs.GetInt(USING_MOTOR, 0);
		// Both ownership masks default to 1, so a fresh install owns motor 0 and person 0 and uses
		// them.
		haveMotor = PlayerPrefs.GetInt(HAVE_MOTOR, 1);
		usingPerson = PlayerPrefs.GetInt(USING_PERSON, 0);
		havePerson = PlayerPrefs.GetInt(HAVE_PERSON, 1);
		
		for(int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) {
			for(int j = 0; j < 5; j++) {
				motorProperty[i, j] = PlayerPrefs.GetInt(MOTOR_PROPERTY[i, j], 0);
			}
		}
		
		bigMapPassed = PlayerPrefs.GetInt(BIG_MAP_PASSED, 1);
		// The first big map starts with the mask from Func.lowBitsMask(1); every other big map starts with
		// no stage unlocked.
		smallMapPassed[0] = PlayerPrefs.GetInt(SMALL_MAP_PASSED[0], Func.lowBitsMask(1));
		
		for(int i = 1; i < AdjustData.BIG_MAP_COUNT; i++) {
			smallMapPassed[i] = PlayerPrefs.GetInt(SMALL_MAP_PASSED[i], 0);
		}
		
		for(int i = 0; i < AdjustData.BIG_MAP_COUNT; i++) {
			for(int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++) {
				smallMapSituation[i, j] = PlayerPrefs.GetInt(SMALL_MAP_SITUATION[i, j], 0);
				// New stages start at -1 for best time and count, meaning the first finish always
				// counts as a record.
				smallMapLessTime[i, j] = PlayerPrefs.GetFloat(SMALL_MAP_LESS_TIME[i, j], -1);
				smallMapLessCount[i, j] = PlayerPrefs.GetInt(SMALL_MAP_LESS_COUNT[i, j], -1);
			}
		}
		for(int i = 0; i < 4; i++) {
			limitRecormd[i] = PlayerPrefs.GetInt(LIMIT_RECORDM[i], 0);
		}
		
		starCount = PlayerPrefs.GetInt(STAR_COUNT, 0);
		coinCount = PlayerPrefs.GetInt(COIN_COUNT, 0);
		sounds = PlayerPrefs.GetInt(SOUNDS, 1);
		music = PlayerPrefs.GetInt(MUSIC, 1);
		isUseGravity = PlayerPrefs.GetInt(IS_USE_GRAVITY, 0);
		loadingTime = PlayerPrefs.GetString(LOADING_TIME, "-10");
		garageIsNew = PlayerPrefs.GetInt(GARAGE_IS_NEW, 0);
		remindBuyNewBike = PlayerPrefs.GetInt(REMIND_BUY_NEW_BIKE, 0);
		isRate = PlayerPrefs.GetInt(IS_RATE, 0);
		rateAddCount = PlayerPrefs.GetInt(RATE_ADD_COUNT, 0);
		loadingCount = PlayerPrefs.GetInt(LOADING_COUNT, 0);
		adFree = PlayerPrefs.GetInt(ADFREE, 0);
		dailyLoadingCount = PlayerPrefs.GetInt(DAILY_LOADING_COUNT, 0);
		bounds = PlayerPrefs.GetFloat(BOUNDS, 0.0f);
		
		// Runs only after every value is loaded, so GameData receives the stored motor, rider and
		// upgrade levels before the other init calls that follow.
		setGameData();
		debugLogMessage();
		GameData.init();
		AdjustData.init();
		Fog.init();
		MapCastLightMap.init();
		SceneLight.init();
		Tips.init();
	}
	
	/// <summary>
	/// 判断是否买了车
	/// </summary>
	public static bool isMotorBuy(int index) {
		// Same bit test as checkBigMapCanPlay; a set bit means the motor is owned.
		if(((haveMotor >> index) & 1) == 0) {
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 摩托升级
	/// </summary>
	public static void levelMotor(int motorIndex, int propertyIndex, int levelUpCount) {
		// Adds levelUpCount with no upper bound. GameData is refreshed only for the motor in use;
		// other motors reach GameData through setGameData when they are chosen.
		motorProperty[motorIndex, propertyIndex] = motorProperty[motorIndex, propertyIndex] + levelUpCount;
		PlayerPrefs.SetInt(MOTOR_PROPERTY[motorIndex, propertyIndex], motorProperty[motorIndex, propertyIndex]);
		PlayerPrefs.Save();
		if(motorIndex == usingMotor) {
			GameData.motorSpeedLevel = motorProperty[usingMotor, 0];
			GameData.motorAccLevel = motorProperty[usingMotor, 1];
			GameData.motorFixbleLevel = motorProperty[usingMotor, 2];
			GameData.stablityLevel = motorProperty[usingMotor, 3];
			GameData.retryCountLevel = motorProperty[usingMotor, 4];
		}
	}
	
	/// <summary>
	/// 小关解锁
	/// </summary>
	public static void UnLocklevel(int bigMapIdx, int smallMapIdx) {
		// smallMapIdx is the stage just cleared. Clearing index 14 or above moves on to stage 0 of
		// the next big map, using -1 so that +1 below gives 0. Past the last big map it clamps to
		// big map 3, stage 13, so the check below looks at stage 14.
		if(smallMapIdx >= 14){
			bigMapIdx++;
			smallMapIdx = - 1;
			if(bigMapIdx >= AdjustData.BIG_MAP_COUNT){
				bigMapIdx = 3;
				smallMapIdx = 13;
			}
		}
		// Example: after clearing (2, 5), bit 6 of map 2 is tested. If it is clear, the mask
		// becomes Func.lowBitsMask(7).
		if(checkSmallMapCanPlay(bigMapIdx, smallMapIdx + 1)){
			return;
		}
		// The mask is replaced, not OR-ed, with the value Func.lowBitsMask gives for the stage count.
		smallMapPassed[bigMapIdx] = Func.lowBitsMask(smallMapIdx + 1 + 1);
		PlayerPrefs.SetInt(SMALL_MAP_PASSED[bigMapIdx], smallMapPassed[bigMapIdx]);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 大关通关
	/// </summary>
	public static void lockBigMap(int bigMapIndex) {
		// Only on the first clear is the small-map mask reset to Func.lowBitsMask(5); later clears keep the
		// existing mask.
		if((bigMapPassed & (1 << bigMapIndex)) == 0) {
			smallMapPassed[bigMapIndex] = Func.lowBitsMask(5);
		}
		// Both the small-map mask and the big-map mask are written even on a repeat clear, where
		// the small-map value is unchanged.
		bigMapPassed = bigMapPassed | (1 << (bigMapIndex & 0x1f));
		
		PlayerPrefs.SetInt(SMALL_MAP_PASSED[bigMapIndex], smallMapPassed[bigMapIndex]);
		PlayerPrefs.SetInt(BIG_MAP_PASSED, bigMapPassed);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 小关通关
	/// </summary>
	public static void lockSmallMap(int bigMapIndex, int smallMapIndex) {
		// Sets the five bits after the cleared stage without removing any, so index 3 sets bits 4
		// to 8. With & 0x1f, index 30 sets bits 31, 0, 1, 2 and 3.
		for(int i = smallMapIndex + 1; i < smallMapIndex + 1 + 5; i++) {
			smallMapPassed[bigMapIndex] = smallMapPassed[bigMapIndex] | (1 << (i & 0x1f));
		}
		PlayerPrefs.SetInt(SMALL_MAP_PASSED[bigMapIndex], smallMapPassed[bigMapIndex]);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Restores music and sound on and gravity off. Each save call persists its value, and
	/// saveIsUseGravity also pushes false into GameData.isGravity.
	/// </summary>
	public static void resetSetting() {
		music = 1;
		sounds = 1;
		isUseGravity = 0;
		saveSound();
		saveMusic();
		saveIsUseGravity();
	}
	
	/// <summary>
	/// 保存金币数
	/// </summary>
	public static void saveCoin() {
		PlayerPrefs.SetInt(COIN_COUNT, coinCount);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 保存是否使用重力
	/// </summary>
	public static void saveIsUseGravity() {
		PlayerPrefs.SetInt(IS_USE_GRAVITY, isUseGravity);
		PlayerPrefs.Save();
		// Any nonzero value turns gravity on; only 0 turns it off.
		if(isUseGravity == 0) {
			GameData.isGravity = false;
		} else {
			GameData.isGravity = true;
		}
	}
	
	/// <summary>
	/// 保存读取数据的时间
	/// </summary>
	public static void saveLoadTime() {
		PlayerPrefs.SetString(LOADING_TIME, loadingTime);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 保存音乐设置
	/// </summary>
	public static void saveMusic() {
		PlayerPrefs.SetInt(MUSIC, music);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 保存已评论
	/// </summary>
	public static void saveRate() {
		isRate = 1;
		PlayerPrefs.SetInt(IS_RATE, isRate);
		PlayerPrefs.Save();
	}
	
	public static void saveRemindBuyNewBike() {
		PlayerPrefs.SetInt(REMIND_BUY_NEW_BIKE, remindBuyNewBike);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 保存音效设置
	/// </summary>
	public static void saveSound() {
		PlayerPrefs.SetInt(SOUNDS, sounds);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 保存星星数
	/// </summary>
	public static void saveStar() {
		PlayerPrefs.SetInt(STAR_COUNT, starCount);
		PlayerPrefs.Save();
	}
	
	public static void setAddFree() {
		adFree = 1;
		PlayerPrefs.SetInt(ADFREE, adFree);
		PlayerPrefs.Save();
	}
	
	public static void setBounds(float bounds) {
		FileData.bounds = bounds;
		PlayerPrefs.SetFloat(BOUNDS, bounds);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Caps at 10; nothing in this class lowers the count again.
	/// </summary>
	public static void setDailyLoadingCount() {
		dailyLoadingCount++;
		if(dailyLoadingCount > 10) {
			dailyLoadingCount = 10;
		}
		PlayerPrefs.SetInt(DAILY_LOADING_COUNT, dailyLoadingCount);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 初始化玩家初始化车的数据
	/// </summary>
	public static void setGameData() {
		GameData.motorIndex = usingMotor;
		GameData.bikerIndex = usingPerson;
		GameData.motorSpeedLevel = motorProperty[usingMotor, 0];
		GameData.motorAccLevel = motorProperty[usingMotor, 1];
		GameData.motorFixbleLevel = motorProperty[usingMotor, 2];
		GameData.stablityLevel = motorProperty[usingMotor, 3];
		GameData.retryCountLevel = motorProperty[usingMotor, 4];
	}
	
	public static void setGarageIsNew(int index) {
		garageIsNew = index;
		PlayerPrefs.SetInt(GARAGE_IS_NEW, garageIsNew);
		PlayerPrefs.Save();
	}
	
	public static void setLoadingCount() {
		loadingCount++;
		// Caps at 10, so GetInt in init never returns more than 10 for this key unless it is
		// written elsewhere.
		if(loadingCount >= 10) {
			loadingCount = 10;
		}
		PlayerPrefs.SetInt(LOADING_COUNT, loadingCount);
		PlayerPrefs.Save();
	}
	
	public static void setRateAddCount() {
		rateAddCount++;
		// Caps at 20 under the same pattern.
		if(rateAddCount >= 20) {
			rateAddCount = 20;
		}
		PlayerPrefs.SetInt(RATE_ADD_COUNT, rateAddCount);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 设置成就
	/// </summary>
	public static void setRecord(int index) {
		limitRecormd[index] = 1;
		PlayerPrefs.SetInt(LIMIT_RECORDM[index], limitRecormd[index]);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// 设置小关的步数纪律
	/// </summary>
	public static bool setSmallMapLessCount(int bigMapIndex, int smallMapIndex, int count) {
		// Returns true and saves only when there is no record or count is strictly lower. With a
		// stored 7, a count of 5 is saved, while a count of 7 returns false.
		if(smallMapLessCount[bigMapIndex, smallMapIndex] == -1) {
			smallMapLessCount[bigMapIndex, smallMapIndex] = count;
			PlayerPrefs.SetInt(SMALL_MAP_LESS_COUNT[bigMapIndex, smallMapIndex], smallMapLessCount[bigMapIndex, smallMapIndex]);
			PlayerPrefs.Save();
			return true;
		} else {
			if(smallMapLessCount[bigMapIndex, smallMapIndex] > count) {
				smallMapLessCount[bigMapIndex, smallMapIndex] = count;
				PlayerPrefs.SetInt(SMALL_MAP_LESS_COUNT[bigMapIndex, smallMapIndex], smallMapLessCount[bigMapIndex, smallMapIndex]);
				PlayerPrefs.Save();
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// 设置小关的时间记录
	/// </summary>
	public static bool setSmallMapLessTime(int bigMapIndex, int smallMapIndex, float lessTime) {
		bool coutain = false;
		// Exact float comparison against the -1 marker stored by init. With a stored 12.5, a time
		// of 11.0 replaces it and returns true, while 13.0 returns false. The current value is
		// written and saved in either case.
		if (smallMapLessTime[bigMapIndex, smallMapIndex] == -1) {
			smallMapLessTime[bigMapIndex, smallMapIndex] = lessTime;
			coutain = true;
		} else {
			if(smallMapLessTime[bigMapIndex, smallMapIndex] > lessTime) {
				smallMapLessTime[bigMapIndex, smallMapIndex] = lessTime;
				coutain = true;
			}
		}
		PlayerPrefs.SetFloat(SMALL_MAP_LESS_TIME[bigMapIndex, smallMapIndex], smallMapLessTime[bigMapIndex, smallMapIndex]);
		PlayerPrefs.Save();
		return coutain;
	}
	
	/// <summary>
	/// 设置小关的情况
	/// </summary>
	public static void setSmallMapSituation(int bigMapIndex, int smallMapIndex, int situation) {
		// Overwrites unconditionally, so a worse situation replaces a better one.
		smallMapSituation[bigMapIndex, smallMapIndex] = situation;
		PlayerPrefs.SetInt(SMALL_MAP_SITUATION[bigMapIndex, smallMapIndex], smallMapSituation[bigMapIndex, smallMapIndex]);
		PlayerPrefs.Save();
	}
}
