using UnityEngine;
using System.Collections.Generic;

/**
 * During play data preservation
 */
public class GamingStorageData
{
    /// <summary>
    /// Static fields outlive scene reloads, so after a death a run resumes from the values copied
    /// by countMessage.
    /// </summary>
    public static bool isStartPlay = true;//Is the first entry to the game
    public static Vector3 checkPointStartPosition;//The last checkpoint break Location
    public static float checkPointReachTime;//Last level checkpoint time
    public static int checkPointMaxIndex = -1;//The last level checkpoint index
    public static int retryCount = 0;//Players came in already died several times
    public static float startTime;//When you enter the time of the level

    public static bool isFlamePushing = false;//Is it using the power of nitrogen

    public static int checkPointGetCoinCount;//The last time the number of checkpoints coins
    public static int getCoinCount;//The number of coins

    public static float checkPointReachInAirTime;//Air time to last checkpoints
    public static float inAirTime;//The time in the air
    public static List<float> checkPointReachInAirTimeOnce = new List<float>();//Up the list of time after each break, when to go to the last point
    public static List<float> inAirTimeOnce = new List<float>();//Up the list of time after each break, when to reach the current break point

    public static int checkPointForwardRotationCount = 0;//The last time in the air in front of the number of checkpoints manuscript
    public static int forwardRotationCount = 0;//The number of air inverted in front of the manuscript
    public static List<int> checkPointForwardRotationCountOnce = new List<int>();//After each break upup before the manuscript of the list, when to go to the last point
    public static List<int> forwardRotationCountOnce = new List<int>();//After each break upup before the manuscript of the list, when to reach the current break point

    public static int checkPointNegativeRotationCount = 0;//In the last level of checkpoints in the air the number of rotary slab
    public static int negativeRotationCount = 0;//The number of back flips in the air
    public static List<int> checkPointNegativeRotationCountOnce = new List<int>();//After each break in the air upup rotary the list of numbers slab, when to go to the last point
    public static List<int> negativeRotationCountOnce = new List<int>();//After each break in the air upup rotary the list of numbers slab, when to reach the current break point

    public static float checkPointFlamePushTime;//The last time the level option card nitrogen time
    public static float flamePushTime;//There are the remaining time of nitrogen
    public static float checkPointUseFlamePushTime;//Option level number of nitrogen card used
    public static float useFlamePushTime;//Using nitrogen time

    public static List<bool> checkPointPickUpCoin = new List<bool>();//Last time level checkpoint collect coins
    public static List<bool> pickUpCoin = new List<bool>();//Collected coins

    /// <summary>
    /// Snapshots the live statistics when a checkpoint is reached; init copies them back on a
    /// restart from that checkpoint.
    /// </summary>
    public static void countMessage()
    {
        // Stored relative to startTime, so it is the time elapsed in the level rather than an
        // absolute clock value.
        checkPointReachTime = Time.time - startTime;
        checkPointGetCoinCount = getCoinCount;
        checkPointReachInAirTime = inAirTime;
        checkPointForwardRotationCount = forwardRotationCount;
        checkPointNegativeRotationCount = negativeRotationCount;
        checkPointFlamePushTime = flamePushTime;
        checkPointUseFlamePushTime = useFlamePushTime;
        copyList(checkPointReachInAirTimeOnce, inAirTimeOnce);
        copyList(checkPointPickUpCoin, pickUpCoin);
        copyList(checkPointForwardRotationCountOnce, forwardRotationCountOnce);
        copyList(checkPointNegativeRotationCountOnce, negativeRotationCountOnce);
    }


    /**
     * <time> start time
     */
    public static void init(float time)
    {
        startTime = time;
        getCoinCount = checkPointGetCoinCount;
        inAirTime = checkPointReachInAirTime;
        forwardRotationCount = checkPointForwardRotationCount;
        negativeRotationCount = checkPointNegativeRotationCount;
        flamePushTime = checkPointFlamePushTime;
        useFlamePushTime = checkPointUseFlamePushTime;
        copyList(inAirTimeOnce, checkPointReachInAirTimeOnce);
        copyList(pickUpCoin, checkPointPickUpCoin);
        copyList(forwardRotationCountOnce, checkPointForwardRotationCountOnce);
        copyList(negativeRotationCountOnce, checkPointNegativeRotationCountOnce);
    }

    /// <summary>
    /// Replaces the contents of a with those of b. Passing the same list for both would leave it
    /// empty.
    /// </summary>
    public static void copyList(List<bool> a, List<bool> b)
    {
        a.Clear();
        for (int i = 0; i < b.Count; i++)
        {
            a.Add(b[i]);
        }
    }

    public static void copyList(List<int> a, List<int> b)
    {
        a.Clear();
        for (int i = 0; i < b.Count; i++)
        {
            a.Add(b[i]);
        }
    }

    public static void copyList(List<float> a, List<float> b)
    {
        a.Clear();
        for (int i = 0; i < b.Count; i++)
        {
            a.Add(b[i]);
        }
    }

    /**
     * <index> checkpoint index
     * <vec> break Location
     */
    public static void checkPointRefresh(int index, Vector3 vec)
    {
        // Updates the index and position before countMessage, so they belong to the same snapshot.
        checkPointMaxIndex = index;
        checkPointStartPosition = vec;
        countMessage();
    }

    /**
     * < time > to increase the time
     */
    public static void addFlamePush(float time)
    {
        // While the boost is being used, newly gained boost time is dropped rather than banked.
        if (isFlamePushing == false)
        {
            flamePushTime += time;
            if (flamePushTime > AdjustData.maxFlameTime)
            {
                flamePushTime = AdjustData.maxFlameTime;
            }
        }
    }

    /**
     * < time > Reduce the time
     */
    public static void reduceFlamePush(float time)
    {
        // The used time grows by the full requested amount, even when the remaining time is
        // clamped at 0.
        flamePushTime -= time;
        useFlamePushTime += time;
        if (flamePushTime < 0)
        {
            flamePushTime = 0;
        }
    }

    /// <summary>
    /// Full wipe for a new level: both the live values and the checkpoint snapshot go back to their
    /// starting state.
    /// </summary>
    public static void reset()
    {
        isStartPlay = true;
        retryCount = 0;
        checkPointMaxIndex = -1;
        checkPointStartPosition = Vector3.zero;
        checkPointReachTime = 0;
        startTime = 0;
        isFlamePushing = false;
		checkPointPickUpCoin.Clear();
		pickUpCoin.Clear();
        checkPointForwardRotationCountOnce.Clear();
        forwardRotationCountOnce.Clear();
        checkPointNegativeRotationCountOnce.Clear();
        negativeRotationCountOnce.Clear();
        checkPointReachInAirTimeOnce.Clear();
        inAirTimeOnce.Clear();
        checkPointReachInAirTime = inAirTime = 0;
        checkPointForwardRotationCount = forwardRotationCount = 0;
        checkPointNegativeRotationCount = negativeRotationCount = 0;
        checkPointGetCoinCount = getCoinCount = 0;
        checkPointFlamePushTime = flamePushTime = 0;
        checkPointUseFlamePushTime = useFlamePushTime = 0;
    }

    /**
     * <second> Seconds
     * Time displayed
     */
    public static string GetTimeString(int second)
    {
        // Example: 125 gives "02:05". From 6000 seconds up the minutes have three digits.
        int min = second / 60;
        int sec = second % 60;
        string minString = min < 10 ? "0" + min : string.Empty + min;
        string secString = sec < 10 ? "0" + sec : string.Empty + sec;
        return minString + ":" + secString;
    }
}
