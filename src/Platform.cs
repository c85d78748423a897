/*
 * Bridges the game to the Android activity. platFormInit looks up the current activity through
 * UnityPlayer and keeps it in static fields, and every other method is a thin wrapper that calls a
 * named Java method on it. Each wrapper does nothing, or returns false or 0, when no activity was
 * found, as in the editor. Calls that show or hide the feature and full-screen views are also
 * skipped when FileData.adFree equals 1. Static flags make the first full-screen show and the
 * lock-map event happen at most once per process.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
	/// <summary>
	/// This is the number of seconds the launch loading screen is meant to last; platFormInit
	/// subtracts the time the activity reports as left.
	/// </summary>
	private const float FAKE_LOADING_TIME = 5.0f;
	
	public static AndroidJavaClass jc;
	public static AndroidJavaObject currentActivity;
	public static bool isFirstScreenShow = false;
	public static bool isScreenShow;
	public static bool isLockMapSend = false;
	public static float lanuchWaitTime = 0.0f;
	public static bool hasWaitFakeLoadingOver = false;

    //start billing
    public static void startBilling()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("startBilling");
        }
    }

    //endbilling
    public static void endBilling()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("disposeIAP");
        }
    }

    //call billing
    public static void callBilling(int index)
    {
        if (currentActivity != null)
        {
            // The index is passed to the Java purchase method as a single boxed argument.
            object[] parameters = {index};
            currentActivity.Call("purchase",parameters);
        }
    }

    // rate
    public static void rate()
    {

        if (currentActivity != null)
        {
            currentActivity.Call("internalDirectToMarket");
        }
    }

    // show feature view
    public static void showFreatureView(int index)
    {
        if (currentActivity != null && FileData.adFree!=1)
        {
			object[] parameters = {index};
			currentActivity.Call("internalShowFeatureView",parameters);
        }
    }

    // hide feature view
    public static void hideFreatureView()
    {
        if (currentActivity != null && FileData.adFree != 1)
        {
            currentActivity.Call("internalHideFeatureView");
        }
    }

    // full screen show
    public static void firstScreenShowView()
    {
        if (currentActivity != null)
        {
            // isFirstScreenShow is set only when the view is actually requested, so a call made
            // while adFree is 1 does not use up the single allowed show.
            if (!isFirstScreenShow && FileData.adFree!=1)
            {
                isFirstScreenShow = true;
                currentActivity.Call("internalShowFullScreenSmall");
            }
        }
    }

    //full screen close
    public static void closeScreenView()
    {
        if (currentActivity != null && FileData.adFree != 1)
        {
            currentActivity.Call("internalHideFullScreenSmall");
        }
    }

    // more game
    public static void showMoreGame()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalMoreGames");
        }
    }

    // joy send
    public static void joySend()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalJoy");
        }
    }

    //flurry send
    public static void rateUsFlurrySend(string s)
    {
        if (currentActivity != null)
        {
			object[] parameters = {s};
            currentActivity.Call("rateUsFlurrySend", parameters);
        }
    }

    public static void startGameFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("startGameFlurrySend",parameters);
        }
    }

    public static void buyCarFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("buyCarFlurrySend",parameters);
        }
    }
	
    public static void clickStoreFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("clickStoreFlurrySend",parameters);
        }
    }
	
    public static void continueLevelFlurrySend(string s)
    {
        if(currentActivity!=null){
            object[] parameters = {s};
            currentActivity.Call("continueLevelFlurrySend",parameters);
        }
    }

    public static void creditFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("creditFlurrySend",parameters);
        }
    }

    public static void dailyBounsFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("dailyBounsFlurrySend",parameters);
        }
    }

    public static void endGameFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("endGameFlurrySend",parameters);
        }
    }

    public static void endLevelFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("endLevelFlurrySend",parameters);
        }
    }

    public static int getDailyBounsDay()
    {
        if (currentActivity != null)
        {
            // The day count from the Java side is shifted down by one, so a reported day 3 becomes
            // 2 here. Without an activity the method returns 0.
            return (currentActivity.Call<int>("internalGetDailyBonusDay")-1);
        }
        return 0;
    }

	public static void hideFakeLoading(){
		if(currentActivity!=null){
			currentActivity.Call("internalHideFakeLoading");
		}
		// The flag is set even without an activity, so code that waits on it also gets past the
		// wait off-device.
		hasWaitFakeLoadingOver = true;
	}

    public static bool isCanShowBonus()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("internalCanShowBonus");
        }
        return false;
    }

    public static void limitFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("limitFlurrySend", parameters);
        }
    }

    public static void lockMapFlurrySend(string s)
    {
        if (currentActivity != null)
        {
			// The lock-map event is sent only once per process, because isLockMapSend is never
			// cleared in this class.
			if(isLockMapSend==false){
				isLockMapSend = true;
				object[] parameters = {s};
            	currentActivity.Call("lockMapFlurrySend", parameters);
			}

        }
    }

    public static void purchaseFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("purchaseFlurrySend", parameters);
        }
    }

    public static void soundFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("soundFlurrySend", parameters);
        }
    }

    public static void useGravityFlurrySend(string s)
    {
        if (currentActivity != null)
        {
            object[] parameters = {s};
            currentActivity.Call("useGravityFlurrySend", parameters);
        }
    }
	
	/// <summary>
	/// Unlike firstScreenShowView, this has no once-only flag and requests the view on every call.
	/// </summary>
	public static void overScreenShowView()
    {
        if (currentActivity != null)
        {
            if (FileData.adFree!=1)
            {
                currentActivity.Call("internalShowFullScreenSmall");
            }
        }
    }
	
	public static bool checkScreenViewIsShowing(){
		
		if(currentActivity==null)
			return false;
		 if(FileData.adFree==1)
            return false;
		return currentActivity.Call<bool>("internalIsFulScreenShwoing");
		
		
	}
	
	public static bool gameOverScreenShowSmallView(){
		
        if (currentActivity != null)
        {
            if (FileData.adFree==1)
				return false;
			
			// The exit view is shown only when the Java side reports it ready, and a return of
			// true means it was actually shown.
			bool result = currentActivity.Call<bool>("internalIsFulScreenSmallReady");
			
			if(result==true){
					currentActivity.Call("internalShowFullScreenSmallExit");
					return true;
			}
			
        }
		return false;
	}

	public static void platFormInit()
    {
        // The wait is reset on every call, but the lookup below runs only while no activity is
        // cached, so a later call leaves lanuchWaitTime at 0.
        lanuchWaitTime = 0;
        if (currentActivity == null)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            if (jc != null)
            {
                currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
                // Billing is started as soon as the activity is found, before the remaining time
                // is read.
                startBilling();
            }
            if (currentActivity != null)
            {
				
                // internalGetLeftTime is read as milliseconds. A reply of 2000 gives 5 - 2 = 3
                // seconds, and a reply of 7000 gives -2, which the check below clamps to 0.
                lanuchWaitTime = FAKE_LOADING_TIME-(currentActivity.Call<float>("internalGetLeftTime")/1000.0f);
            }
            else
            {
                lanuchWaitTime = 0;
            }
            if (lanuchWaitTime < 0)
            {
                lanuchWaitTime = 0;
            }
        }
    }
    public void onAndroidCreate(string message)
    {

    }
}
