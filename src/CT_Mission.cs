/*
 * Loads the three missions for the current level from a text resource and checks them. init builds
 * the description templates, selects this level's record by the 0-based map index, and stores each
 * mission as a type and target pair with a filled-in description. checkMissionComplete then tests
 * one mission type against GamingStorageData and GameData.
 */
using UnityEngine;

public class CT_Mission : MonoBehaviour
{
	public const int MISSION_COUNT = 3;

	public const int MISSION_ALL_COUNT = 12;

	public string[] missionDestribe = new string[MISSION_COUNT];

	private const string Destribe7Other = "Total Backflips : # Count.";

	/// <summary>
	/// Row i holds the mission type in column 0 and its target in column 1.
	/// </summary>
	public float[,] mission = new float[MISSION_COUNT, 2];

	string[] destribe = new string[MISSION_ALL_COUNT];
	
	public bool checkMissionComplete (float index, float des)
	{
		// Types 6, 8 and 10 pass if any single recorded value reaches the target, and types above
		// 10 fall through to the no-nitro check.
		if (index == 0) {
			return GameData.isOver;
		} else if (index == 1) {
			// Type 1 ignores the target and needs exactly three coins.
			return GamingStorageData.checkPointGetCoinCount == 3;
		} else if (index == 2) {
			return GamingStorageData.checkPointReachTime <= des && GameData.isOver;
		} else if (index == 3) {
			return GamingStorageData.checkPointUseFlamePushTime >= des;
		} else if (index == 4) {
			return GamingStorageData.retryCount == 0 && GameData.isOver;
		} else if (index == 5) {
			return GamingStorageData.checkPointReachInAirTime >= des;
		} else if (index == 6) {
			for (int i = 0; i < GamingStorageData.checkPointReachInAirTimeOnce.Count; i++) {
				if (GamingStorageData.checkPointReachInAirTimeOnce [i] >= des)
					return true;
			}

			return false;
		} else if (index == 7) {
			return GamingStorageData.checkPointNegativeRotationCount >= des;
		} else if (index == 8) {
			for (int i = 0; i < GamingStorageData.checkPointNegativeRotationCountOnce.Count; i++) {
				if (GamingStorageData.checkPointNegativeRotationCountOnce [i] >= des)
					return true;
			}

			return false;
		} else if (index == 9) {
			return GamingStorageData.checkPointForwardRotationCount >= des;
		} else if (index == 10) {
			for (int i = 0; i < GamingStorageData.checkPointForwardRotationCountOnce.Count; i++) {
				if (GamingStorageData.checkPointForwardRotationCountOnce [i] >= des)
					return true;
			}
			
			return false;
		} else {
			return GamingStorageData.checkPointUseFlamePushTime == 0 && GameData.isOver;
		}
	}

	public void init ()
	{
		destribe [0] = "Pass Level.";
		destribe [1] = "All Coins Picked.";
		destribe [2] = "Finish Time : # Seconds.";
		destribe [3] = "Total Nitro Time : # Seconds.";
		destribe [4] = "No Crash.";
		destribe [5] = "Total Soar Time : # Seconds.";
		destribe [6] = "Soar Time : # Seconds.";
		destribe [7] = "Total Backflips : # Counts.";
		destribe [8] = "Backflip angle : #.";
		destribe [9] = "Total Frontflips : # Counts.";
		destribe [10] = "Frontflip angle : #.";
		destribe [11] = "No Nitro Used.";

		TextAsset asset = Resources.Load ("Mission/mission")as TextAsset;

		string tmpAll = asset.text;
		
		int map = GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT + GameData.smallMapIndex;
		
		// Picks the record for this map, then splits it into parts: parts 2i and 2i+1 are mission
		// i's type and target, so at least six parts are needed.
		string[] tmp = tmpAll.Split (GlobalDefine.Seperator_Para_Array) [map].Split (GlobalDefine.Seperator_Part_Array);

		for (int i = 0; i < MISSION_COUNT; i++) {
			// Parsed with the invariant culture, so a dot decimal separator reads the same under
			// any device locale.
			mission [i, 0] = float.Parse (tmp [i * 2].ToString (), System.Globalization.CultureInfo.InvariantCulture);

			mission [i, 1] = float.Parse (tmp [i * 2 + 1].ToString (), System.Globalization.CultureInfo.InvariantCulture);
			
			missionDestribe [i] = destribe [int.Parse (tmp [i * 2].ToString ())];
			
			// Angle types scale the target by 360, so a target of 0.5 shows "Backflip angle :
			// 180."
			if (mission [i, 0] == 8 || mission [i, 0] == 10) {
				missionDestribe [i] = missionDestribe [i].Replace ("#", float.Parse (mission [i, 1].ToString ()) * 360 + string.Empty);
			} else if (mission [i, 1] == 1 && int.Parse (tmp [i * 2]) == 7) {
				missionDestribe [i] = Destribe7Other.Replace ("#", mission [i, 1].ToString ());
			} else {
				missionDestribe [i] = missionDestribe [i].Replace ("#", mission [i, 1].ToString ());
			}
		}
	}
}
