using UnityEngine;

/// <summary>
/// Tuning values of the game: map and bike counts, the stars that open each big map, the limited
/// offer's length and the nitro gauge. The counts are constants since static array sizes use them.
/// </summary>
public static class AdjustData {
	
	public const int BIG_MAP_COUNT = 4;
	public const int SMALL_MAP_COUNT = 15;
	public const int MOTOR_ALL_NUMBER = 5;
	public const int BIKE_ALL_NUMBER = 1;
	
	// 开启每个大关需要的星星数
	public static int[] mapLockStar = new int[BIG_MAP_COUNT];
	
	// 大关的名字
	public static string[] smallMapDestribe = new string[BIG_MAP_COUNT];
	
	// 限时优惠的天数
	public static int limitDay = 3;
	
	// 从检查点重来时加的秒数
	public static float retryExtraTime = 5f;
	
	// 氮气槽满时的秒数
	public static float maxFlameTime = 3f;
	
	// 超过这个秒数才算腾空
	public static float limitInAirTime = 0.5f;
	
	// 腾空多少秒充满氮气槽
	public static float maxInAirTimeToMaxFlameTime = 6f;
	
	// 翻转多少圈充满氮气槽
	public static float maxRotateCountToMaxFlameTime = 3f;
	
	public static void init() {
		for(int i = 0; i < BIG_MAP_COUNT; i++) {
			mapLockStar[i] = i * 30;
		}
		smallMapDestribe[GlobalDefine.CITY] = "City";
		smallMapDestribe[GlobalDefine.FOREST] = "Forest";
		smallMapDestribe[GlobalDefine.DESERT] = "Desert";
		smallMapDestribe[GlobalDefine.SNOW] = "Snow";
	}
}
