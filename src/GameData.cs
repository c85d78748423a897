/*
 * Static state shared by scripts and kept across scene loads: the selected map and vehicle
 * indices, upgrade levels, run flags and counters. init starts a run: it clears the outcome flags
 * and counters, copies the gravity switch and bounds from FileData, and flags screens under 500
 * pixels wide. The indices and levels are untouched there, so they carry over between runs.
 */
using UnityEngine;

public class GameData {

    public static bool isGravity = true;

    public static bool isToLevel;
    public static bool isToGarage;
    public static bool isToLimit;

	public static int bigMapIndex;
	public static int smallMapIndex;

	public static int checkPointIndex;
	public static int motorIndex;
	public static int bikerIndex;

	public static int motorSpeedLevel;
	public static int motorAccLevel;
	public static int motorFixbleLevel;
	public static int retryCountLevel;

	public static int stablityLevel;

	public static bool isOver;
	public static bool isFail;
	public static bool isStart;
    public static bool isListUse;
    public static bool isPlay;
    public static bool isTeach;
    public static int isRestartScene;
    public static bool isAllScreen;

    public static bool isInSea;
    public static bool isHeavyObj;

    public static bool isFirstLoading;
    public static int fireCount;
    public static int fanCount;
    public static int liftCount;
    public static int rollCount;
    public static int revolute;
    public static bool isSmallScreen;
    public static float addBounds;
    public static int successCount;

    public static void chooseBigMap(int index)
    {
        bigMapIndex = index;
    }

    public static void chooseSmallMap(int index)
    {
        smallMapIndex = index;
    }

    public static void init()
    {
        fireCount = fanCount = liftCount = rollCount = revolute = 0;
        isOver = false;
        isFail = false;
        isHeavyObj = false;
        isInSea = false;
        // Any nonzero FileData.isUseGravity turns gravity on; only 0 turns it off.
        isGravity = FileData.isUseGravity == 0 ? false : true;
        addBounds = FileData.bounds;
        isSmallScreen = false;
        if (Screen.width < 500)
        {
            isSmallScreen = true;
        }
    }
}
