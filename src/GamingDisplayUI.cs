/*
 * Drives the in-play HUD: remaining lives, elapsed time, the boost gauge, airtime and flip
 * pop-ups, a progress strip with checkpoint and coin markers, and the task list. Most values are
 * read from the static GamingStorageData when the HUD is built, shown or refreshed, so what is
 * drawn follows what was last stored there. displayRoadMessage builds the strip by cloning marker
 * templates and then destroys the templates; reset destroys the clones and rebuilds the templates
 * from them, so the two calls must alternate. Several hide and refresh methods are called by name
 * through Invoke after a delay, so renaming them silently stops those delayed calls.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * The display of memory in the process of playing
 */
public class GamingDisplayUI : MonoBehaviour
{
    /// <summary>
    /// Reached for audio, the motor's retry limit, the GUI camera used to place markers, and the
    /// tutorial state.
    /// </summary>
    public Controler controler;
    /// <summary>
    /// Set by unDisplayUI and cleared by diplayUI, teachDisplayUI(Acc) and reset; while true,
    /// displayFlamePush keeps the gauge plane hidden.
    /// </summary>
    public bool isUnDisplayState;

    public GUIText retryCount;
    public GUITexture retryCountSign;
    public GUIText spendAllTime;
    public GUIText extraSpendTime;
    public GUIText inAirTime;
    public GUITexture inAirTimeSign;
	public GUIText rotateCount;
    /// <summary>
    /// Slot 0 is the front-flip icon and slot 1 the back-flip icon, matching the isForward branches
    /// of displsyRatateCount.
    /// </summary>
    public GUITexture[] rotateCountSign = new GUITexture[2];
    public GUIText levelCount;
    public GUIText reachPointTips;
    public GUITexture reachPointTipsSign;

    public GameObject flameFullBackground;
    public GameObject flamePushBackground;
    public GameObject shakeBackground;
    public GameObject flamePlane;
    public Mesh flamePlameMesh;
    /// <summary>
    /// Allocated in displayRoadMessage with one entry per mesh vertex; displayFlamePush writes
    /// slots 0 to 3, so the mesh needs at least four vertices.
    /// </summary>
    public Vector2[] flamePlaneMeshUV;
    public GUITexture flameClickBackground;
    public GUITexture dieGray;

	public GameObject RoadAllObj;
    public GameObject checkPointBase;
    /// <summary>
    /// Marker 0 is the strip start, the last marker is the strip end, and the ones between follow
    /// the level's checkpoint transforms in order.
    /// </summary>
    public GameObject[] checkPoint;
    public GameObject coinBase;
    public GameObject[] coin;
    public GUITexture biker;
    public GUITexture[] taskList = new GUITexture[3];
	public GUIText[] taskDestribeList = new GUIText[3];

    /// <summary>
    /// Texture 0 marks an unfinished task and texture 1 a finished one.
    /// </summary>
    public Texture[] taskSignPic = new Texture[2];

	/// <summary>
	/// These two bounds are used as the horizontal viewport coordinate of the strip's ends, for
	/// both the biker icon and the markers.
	/// </summary>
	private float roadStartPositionZ = 0.3812499f;
	private float roadEndPositionZ = 0.7562498f;
	/// <summary>
	/// Last whole second drawn; starting at -1 lets a first call at time 0 still draw "00:00".
	/// </summary>
	private int timeCount = -1;

    public Transform startTran;
    public Transform endTran;

    /// <summary>
    /// Share of the gauge shown even for a tiny boost amount; an exactly empty gauge is hidden
    /// instead.
    /// </summary>
    public float flameMin = 0.24f;
    public float flamePlaneStartScale = 76;

    /// <summary>
    /// Material 0 marks an unreached checkpoint and material 1 a reached one.
    /// </summary>
    public Material[] checkPointIsReachSign = new Material[2];

	/**
	 * Display remaining lives
	 */
    public void displayLifves()
    {
        // Remaining lives are the motor's retry limit minus the deaths stored so far.
        displayLifves(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);
    }

	/**
	 * <count> Show the number of remaining lives
	 */
    public void displayLifves(int count)
    {
        // Zero or negative counts are shown as 1, so the label never reads 0.
        if (count <= 1)
        {
            count = 1;
        }
        retryCount.text = string.Empty + count;
    }

	/**
	 * Play the death count animation and refresh the lives
	 */
	public void dieAddDisplay()
	{
		retryCountSign.animation.Play("DieCountAdd");
		// Runs the parameterless overload by name once the death animation has had time to play.
		Invoke("displayLifves", 0.6666667f);
	}

    public float oldFlamePushPercent;
    /**
     * <time> the time the nitrogen
     */
    public void displayFlamePush(float time)
    {
        // Example: 3 s of boost with a 6 s maximum gives 0.5. The exact 0 and 1 tests work because
        // GamingStorageData clamps flamePushTime to exactly 0 and to the maximum.
        float percent = time / AdjustData.maxFlameTime;
        if (percent == 0 || isUnDisplayState)
        {
            flamePlane.gameObject.active = false;
        }
        else
        {
            flamePlane.gameObject.active = true;
        }
        if (percent == 1)
        {
            flameFullBackground.gameObject.active = true;
            // Skipping the restart while playing keeps repeated calls from resetting the
            // full-gauge animation every time.
            if (!flameFullBackground.animation.isPlaying)
            {
                flameFullBackground.animation.Play("FlameFull");
            }
        }
        else
        {
            flameFullBackground.gameObject.active = false;
        }
        // The mesh is only rebuilt when the fill changes, so repeated calls with the same time
        // cost little.
        if (oldFlamePushPercent != percent)
        {
            oldFlamePushPercent = percent;
            flamePlaneMeshUV[0] = new Vector2(0, 0);
            flamePlaneMeshUV[1] = new Vector2(1, 0);
            // The top UV rows crop the texture to the fill. With percent 0.5 the height is 0.24 +
            // 0.5 * 0.76 = 0.62.
            flamePlaneMeshUV[2] = new Vector2(0, flameMin + percent * (1 - flameMin));
            flamePlaneMeshUV[3] = new Vector2(1, flameMin + percent * (1 - flameMin));
            flamePlameMesh.uv = flamePlaneMeshUV;
            // The plane's length uses the same fill factor as the UVs, so the texture crop and
            // length stay matched: 76 * 0.62 = 47.12 in the example above.
            flamePlane.transform.localScale = new Vector3(flamePlane.transform.localScale.x, flamePlane.transform.localScale.y, flamePlaneStartScale * (flameMin + percent * (1 - flameMin)));
        }
    }

	/**
	 * <time> time in the air
	 */
    public void displayInAirTime(float time)
    {
        string timeString = "Soar time:" + time;
        // Keeps one digit after the decimal point, so 2.3456 becomes "Soar time:2.3"; a value with
        // no dot, such as 2, is left as is.
        int dotIndex = timeString.IndexOf('.');
        if (dotIndex >= 0)
        {
            timeString = timeString.Substring(0, dotIndex + 2);
        }
        // The 10-character prefix plus a cap of 13 leaves three characters, so 123.4 is shown as
        // "Soar time:123".
        if (timeString.Length > 13)
        {
            timeString = timeString.Substring(0, 13);
        }
        inAirTime.gameObject.active = true;
        inAirTimeSign.gameObject.active = true;
        inAirTime.text = timeString;
    }

	/**
	 * Hide the air time
	 */
    public void unDisplayInAirTime()
    {
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
    }

	/**
	 * Refresh the rider's progress marker
	 */
    public void displayBikerLocation(Vector3 position)
    {
        // Linear map from world z to the strip. With start z 0, end z 100 and the rider at 50, the
        // result is 0.7562498 - 0.5 * 0.3749999 ≈ 0.56875, halfway along.
        float targetPosition = roadEndPositionZ - (endTran.position.z - position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ);
        // Clamping keeps the icon on the strip when the rider is behind the start or past the end.
        if (targetPosition < roadStartPositionZ)
        {
            targetPosition = roadStartPositionZ;
        }
        if (targetPosition > roadEndPositionZ)
        {
            targetPosition = roadEndPositionZ;
        }
        biker.transform.position = new Vector3(targetPosition, biker.transform.position.y, biker.transform.position.z);
    }

    public void shakeAppear()
    {
        shakeBackground.gameObject.active = true;
        shakeBackground.gameObject.animation.Play("ShakeAppear");
    }

    public void shakeDisappear()
    {
        shakeBackground.gameObject.animation.Play("ShakeDisappear");
    }

	/**
	 * < count > forward or negative rotation count
	 * <isForward> isForward or isNegative
	 */
	public void displsyRatateCount(int count, bool isForward)
	{
		controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_HAPPY);
		rotateCount.gameObject.active = true;
        if (isForward)
        {
            rotateCount.text = "frontflips + " + count;
            rotateCountSign[0].gameObject.active = true;
            rotateCountSign[0].animation.Play("rotateCountSignDisplay");
            // Each flip schedules its own hide after 3 s, and earlier pending hides are not
            // cancelled, so a second flip inside that window can be hidden before 3 s pass.
            Invoke("HideFrontflip", 3);
        }
        else
        {
            rotateCount.text = "backflips + " + count;
            rotateCountSign[1].gameObject.active = true;
            rotateCountSign[1].animation.Play("rotateCountSignDisplay");
            Invoke("HideBackflip", 3);
        }
        rotateCount.animation.Play("rotateCountDisplay");
	}

    public void displayRoadMessage(Transform startTran, Transform[] checkPointTran, Transform[] coinTran, Transform endTran)
    {
        // init resets the HUD pop-ups and visibility before the strip is rebuilt.
        init();
        this.startTran = startTran;
        this.endTran = endTran;
        // Two extra markers are added for the strip's start and end.
        checkPoint = new GameObject[checkPointTran.Length + 2];
        for (int i = 0; i < checkPointTran.Length + 2; i++)
        {
            checkPoint[i] = Instantiate(checkPointBase) as GameObject;
            float targetPosition = 0;
            if (i == 0)
            {
                targetPosition = roadStartPositionZ;
            }
            else if (i == checkPointTran.Length + 1)
            {
                targetPosition = roadEndPositionZ;
            }
            else
            {
                // Same mapping as displayBikerLocation but without clamping, since level
                // checkpoints lie between the start and the end.
                targetPosition = roadEndPositionZ - (endTran.position.z - checkPointTran[i - 1].position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ);
            }
            // The viewport point, a small fixed offset and a depth of 10 from the GUI camera place
            // the marker in the world; coins use a slightly lower row and a depth of 12.
            checkPoint[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(targetPosition, 0.9169999f, 0) + new Vector3(0.0055f, 0.001f, 10f));
			// Parenting under RoadAllObj lets the SetActiveRecursively calls show and hide every
			// marker together.
			checkPoint[i].transform.parent = RoadAllObj.transform;
        }
        // On a fresh run checkPointMaxIndex is -1, so marker 0 (the start) is lit and the rest are
        // shown as unreached.
        reachCheckPoint(GamingStorageData.checkPointMaxIndex + 1, false);
        coin = new GameObject[coinTran.Length];
        for (int i = 0; i < coinTran.Length; i++)
        {
            coin[i] = Instantiate(coinBase) as GameObject;
			float targetPosition = roadEndPositionZ - (endTran.position.z - coinTran[i].position.z) / (endTran.position.z - startTran.position.z) * (roadEndPositionZ - roadStartPositionZ);
            coin[i].transform.position = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(targetPosition, 0.9023299f, 0) + new Vector3(0.0135f, 0.001f, 12f));
			coin[i].transform.parent = RoadAllObj.transform;
            // Restores coins collected before the last checkpoint; an empty list means none.
            if (checkPickupCoin(GamingStorageData.checkPointPickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }
        // The templates are destroyed once cloned. reset() re-creates them from the first live
        // marker and coin before destroying those, so reset() must run before the next
        // displayRoadMessage. With no coins the coin template is kept, as reset has no coin to
        // re-create it from.
        if (coinTran.Length != 0)
            DestroyImmediate(coinBase);
        DestroyImmediate(checkPointBase);
        // The gauge plane is fixed near the right edge of the GUI camera's view, and its mesh is
        // fetched here so displayFlamePush can rewrite its UVs.
        Vector3 flamePlanePosition = controler.followMotor.guiModelCamera.ViewportToWorldPoint(new Vector3(0.9586999f, 0.32f, 10f));
        flamePlane.transform.position = flamePlanePosition;
        flamePlameMesh = flamePlane.GetComponent<MeshFilter>().mesh;
        flamePlaneMeshUV = new Vector2[flamePlameMesh.vertices.Length];
    }

    /**
     * Hide the level count
     */
    public void HideLevelCount()
    {
        levelCount.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the whole HUD, including pop-ups and the strip, and flags the hidden state for
    /// displayFlamePush.
    /// </summary>
    public void unDisplayUI()
    {
        extraSpendTime.gameObject.active = false;
        spendAllTime.gameObject.active = false;
        retryCount.gameObject.active = false;
        shakeBackground.gameObject.active = false;
        flamePushBackground.gameObject.active = false;
        flameFullBackground.active = false;
        retryCountSign.gameObject.active = false;
        flamePlane.gameObject.active = false;
        flameClickBackground.gameObject.active = false;
        RoadAllObj.SetActiveRecursively(false);
        isUnDisplayState = true;
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
        reachPointTips.gameObject.active = false;
        reachPointTipsSign.gameObject.active = false;
        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
    }

    /// <summary>
    /// Restores the core HUD from stored data; the airtime, flip and checkpoint pop-ups stay hidden
    /// until they are triggered again.
    /// </summary>
    public void diplayUI()
    {
        spendAllTime.gameObject.active = true;
        retryCount.gameObject.active = true;
        retryCountSign.gameObject.active = true;
        RoadAllObj.SetActiveRecursively(true);
        isUnDisplayState = false;
        bool isDisplayFlame = true;
        // In teach mode the boost gauge stays hidden until the tutorial has passed its Point
        // state.
        if (GameData.isTeach && controler.teachUI.myState <= TeachUI.STATE.Point)
        {
            isDisplayFlame = false;
        }
        if (isDisplayFlame)
        {
            flamePushBackground.gameObject.active = true;
            flameClickBackground.gameObject.active = true;
            flamePlane.gameObject.active = true;
            // Redrawing from the stored boost time rebuilds the gauge to its current fill after
            // being hidden.
            displayFlamePush(GamingStorageData.flamePushTime);
            if (GamingStorageData.isFlamePushing)
            {
                shakeBackground.gameObject.active = true;
            }
            if (GamingStorageData.flamePushTime == AdjustData.maxFlameTime)
            {
                flameFullBackground.gameObject.active = true;
                flameFullBackground.animation.Play("FlameFull");
            }
        }
        // Only the first three coins are checked, so a non-empty pickUpCoin list must hold at
        // least three entries here.
        for (int i = 0; i < 3; i++)
        {
            if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
            {
                pickUpCoin(i, false);
            }
        }
    }

    /**
     * Hide the front flip icon
     */
    public void HideFrontflip()
    {
        // Target of the delayed Invoke from displsyRatateCount; the back-flip version below
        // mirrors it.
        rotateCount.gameObject.SetActive(false);
        rotateCountSign[0].gameObject.SetActive(false);
    }

    /**
     * Hide the back flip icon
     */
    public void HideBackflip()
    {
        rotateCount.gameObject.SetActive(false);
        rotateCountSign[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Death effect: drops the full-gauge glow and plays the grey overlay animation.
    /// </summary>
    public void grayDisplay()
    {
        flameFullBackground.active = false;
        dieGray.gameObject.active = true;
        dieGray.gameObject.animation.Play("DieGray");
    }

    /// <summary>
    /// Plays the penalty animation, then after about 0.67 s redraws the timer with the retry
    /// penalty added.
    /// </summary>
    public void extraAddTime()
    {
        extraSpendTime.gameObject.active = true;
        extraSpendTime.gameObject.animation.Play("ExtraAddTime");
        Invoke("displaySpendTimeInvoke", 0.6666667f);
    }

    /// <summary>
    /// The tutorial shows the HUD in steps: the Acc state brings back the timer, lives and strip,
    /// and any other state brings back the boost gauge.
    /// </summary>
    public void teachDisplayUI(TeachUI.STATE state)
    {
        if (state == TeachUI.STATE.Acc)
        {
            spendAllTime.gameObject.active = true;
            retryCount.gameObject.active = true;
            retryCountSign.gameObject.active = true;
            RoadAllObj.SetActiveRecursively(true);
            isUnDisplayState = false;
            for (int i = 0; i < 3; i++)
            {
                if (checkPickupCoin(GamingStorageData.pickUpCoin, i))
                {
                    pickUpCoin(i, false);
                }
            }
        }
        else
        {
            flamePushBackground.gameObject.active = true;
            flameClickBackground.gameObject.active = true;
            flamePlane.gameObject.active = true;
        }
    }

    /// <summary>
    /// Lights markers 0 to index and dims the rest. With five markers and index 2, markers 0 to 2
    /// are reached and 3 and 4 are not. index must be a valid marker index.
    /// </summary>
    public void reachCheckPoint(int index, bool isTips)
    {
        for (int i = 0; i < index + 1; i++)
        {
            checkPoint[i].renderer.sharedMaterial = checkPointIsReachSign[1];
        }
        for (int i = index + 1; i < checkPoint.Length; i++)
        {
            checkPoint[i].renderer.sharedMaterial = checkPointIsReachSign[0];
        }
        checkPoint[index].animation.Play("ReachCheckpoint");
        if (isTips)
        {
            reachPointTips.gameObject.active = true;
            reachPointTips.animation.Play("reachCheckPointDisplay");
            reachPointTipsSign.gameObject.active = true;
            reachPointTipsSign.animation.Play("reachCheckPointSignDisplay");
            Invoke("HideReachPointTips", 3);
        }
        // In teach mode, until the tutorial records reaching a point, every pop-up is cleared for
        // any marker other than the start.
        if (GameData.isTeach && !controler.teachUI.isReachPoint && index != 0)
        {
            inAirTime.gameObject.active = false;
            inAirTimeSign.gameObject.active = false;
            rotateCount.gameObject.active = false;
            rotateCountSign[0].gameObject.active = false;
            rotateCountSign[1].gameObject.active = false;
            reachPointTips.gameObject.active = false;
            reachPointTipsSign.gameObject.active = false;
        }
    }

    /**
     * Hide checkpoints tips
     */
    public void HideReachPointTips()
    {
        reachPointTips.gameObject.SetActive(false);
        reachPointTipsSign.gameObject.SetActive(false);
    }

    /**
     * <time> time spent in the current level
     */
    public void displaySpendTime(float time)
    {
        // Redraws only when a new whole second is reached. Example: 75.4 s gives minute 1 and
        // second 15, shown as "01:15". From 100 minutes on, the minute part has three digits.
        if (timeCount < (int)time)
        {
            timeCount = (int)time;
            int minute = timeCount / 60;
            int second = timeCount % 60;
            string display = string.Empty;
            if (minute < 10 && second < 10)
            {
                display = "0" + minute + ":0" + second;
            }
            else if (minute < 10 && second >= 10)
            {
                display = "0" + minute + ":" + second;
            }
            else if (second < 10)
            {
                display = minute + ":0" + second;
            }
            else
            {
                display = minute + ":" + second;
            }
            spendAllTime.text = display;
        }
    }

    /**
     * Whether the coin at the index has been collected
     */
    public bool checkPickupCoin(List<bool> list, int index)
    {
        // An empty list counts as nothing collected; a non-empty list must reach index or the
        // lookup throws.
        if (list.Count == 0)
        {
            return false;
        }
        return list[index];
    }

    /**
     * < index > collection coins
     */
    public void pickUpCoin(int index, bool isAnimation)
    {
        // Hides the coin's marker on the strip.
        coin[index].gameObject.active = false;
        int count = 0;
        for (int i = 0; i < GamingStorageData.pickUpCoin.Count; i++)
        {
            if (GamingStorageData.pickUpCoin[i])
            {
                count++;
            }
        }
    }

    /// <summary>
    /// Expects at least three descriptions and flags, one per task slot.
    /// </summary>
    public void displayTask(string[] destribe, bool[] isReach)
    {
        for (int i = 0; i < 3; i++)
        {
            if (isReach[i])
            {
                taskList[i].guiTexture.texture = taskSignPic[1];
            }
            else
            {
                taskList[i].guiTexture.texture = taskSignPic[0];
            }
            taskDestribeList[i].text = destribe[i];
        }
    }

    public void init()
    {
        shakeBackground.gameObject.active = false;
        inAirTime.gameObject.active = false;
        inAirTimeSign.gameObject.active = false;
        rotateCount.gameObject.active = false;
        rotateCountSign[0].gameObject.active = false;
        rotateCountSign[1].gameObject.active = false;
        dieGray.gameObject.active = false;
        flameFullBackground.active = false;
        // The level label is only shown on first entry. The number counts small maps across big
        // maps from 1: bigMapIndex 1 with smallMapIndex 2 gives SMALL_MAP_COUNT + 3.
        if (GamingStorageData.isStartPlay)
        {
            levelCount.gameObject.active = true;
            if (GameData.isTeach)
            {
                levelCount.text = "Teach Mode";
            }
            else
            {
                levelCount.text = "Level : " + (GameData.bigMapIndex * AdjustData.SMALL_MAP_COUNT + GameData.smallMapIndex + 1);
            }
            levelCount.gameObject.animation.Play("levelDisplay");
            // HideLevelCount is called by name once the label has shown for 3.5 s.
            Invoke("HideLevelCount", 3.5f);
        }
        spendAllTime.gameObject.active = true;
        flamePushBackground.gameObject.active = true;
        flamePlane.gameObject.active = true;
		RoadAllObj.gameObject.SetActiveRecursively(true);
		retryCount.gameObject.active = true;
		retryCountSign.gameObject.active = true;
	}

    /// <summary>
    /// Called when play ends; only the full-gauge glow is turned off.
    /// </summary>
    public void over()
    {
        flameFullBackground.active = false;
    }

    /// <summary>
    /// Refresh the spent time including the retry penalty
    /// </summary>
    public void displaySpendTimeInvoke()
    {
        // Applies only while the motor has not started and after at least one death, adding the
        // retry penalty to the elapsed time.
        if (controler.ct_motor.isStart == false && GamingStorageData.retryCount > 0)
        {
            displaySpendTime(Time.time - GamingStorageData.startTime + AdjustData.retryExtraTime);
        }
    }

    /**
     * Memory and reset
     */
    public void reset()
    {
        spendAllTime.text = "00:00";
        if (coin.Length != 0)
        {
            // The template is copied from the first live coin before the clones are destroyed, and
            // its scale is set on the copy.
            coinBase = Instantiate(coin[0]) as GameObject;
            coinBase.transform.localScale = new Vector3(9, 1, 9);
        }
        // The checkpoint template is rebuilt the same way; checkPoint must still hold its markers
        // from displayRoadMessage.
        checkPointBase = Instantiate(checkPoint[0]) as GameObject;
        for (int i = 0; i < checkPoint.Length; i++)
        {
            DestroyImmediate(checkPoint[i]);
        }
        for (int i = 0; i < coin.Length; i++)
        {
            DestroyImmediate(coin[i]);
        }
        isUnDisplayState = false;
        // With the counter at 0, time 0 is not redrawn again, but the text was already set to
        // "00:00" above.
        timeCount = 0;
    }

    /**
     * Initialization
     */
    public void initUI()
    {
        // Redraws the timer, gauge and biker icon from the stored values and the biker's current
        // position.
        displaySpendTime(Time.time - GamingStorageData.startTime);
        displayFlamePush(GamingStorageData.flamePushTime);
        displayBikerLocation(controler.ct_biker.myBiker.root.position);
    }

    /**
     * Initialize the one-time
     */
    public void initUIOnce()
    {
        // Same lives value as the parameterless displayLifves.
        displayLifves(controler.ct_motor.myMotor.retryCount - GamingStorageData.retryCount);
    }
}
