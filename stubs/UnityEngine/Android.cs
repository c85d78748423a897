// Stand-in for the Android side: UnityPlayer.currentActivity is a stand-in for the game's activity. Ads show
// nothing, analytics are dropped, a purchase never completes (unpaid), and the daily bonus answers from the
// date: once a calendar day, the day count being the run of consecutive days (kept in PlayerPrefs under
// "activity." keys, as the device would keep it).
using System;
using System.Globalization;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { }

		public T Call<T>(string methodName, params object[] args)
		{
			object result;
			switch (methodName)
			{
				case "internalCanShowBonus": result = CanShowBonus(); break;
				case "internalGetDailyBonusDay": result = PlayerPrefs.GetInt("activity.bonusRun", 1); break;
				case "internalGetLeftTime": result = Time.realtimeSinceStartup * 1000f; break;
				default: result = default(T); break; // no ad is ready or showing
			}
			return (T)result;
		}

		// The first ask of a calendar day shows the bonus and counts the run of consecutive days.
		static bool CanShowBonus()
		{
			DateTime today = DateTime.Now.Date;
			string last = PlayerPrefs.GetString("activity.bonusDate", "");
			if (last == today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)) return false;
			bool yesterday = last == today.AddDays(-1).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			PlayerPrefs.SetInt("activity.bonusRun", yesterday ? PlayerPrefs.GetInt("activity.bonusRun", 1) + 1 : 1);
			PlayerPrefs.SetString("activity.bonusDate", today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
			PlayerPrefs.Save();
			return true;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly AndroidJavaObject activity = new AndroidJavaObject();
		readonly string className;
		public AndroidJavaClass(string className) { this.className = className; }
		public T GetStatic<T>(string fieldName)
		{
			return className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T)(object)activity : default(T);
		}
	}
}
