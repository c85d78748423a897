using UnityEngine;
using System;

/// <summary>
/// Limited-time offer of bike 2: counts down to FileData.loadingTime, the deadline set limitDay days
/// after the first check. OK takes the player to the garage on bike 2, Exit back to the main menu.
/// </summary>
public class CarnivalUIController : MonoBehaviour {

	public MainUIController mainUI;
	public DateTime loadTime;
	// -1 the offer has ended, 1 it ends within a day, 0 otherwise.
	public int isOverSoon;
	public string leftTime;

	/// <summary>
	/// Starts the deadline on the first call, as DieClickUI.checkLimit does; true while it has not passed.
	/// </summary>
	public bool checkLimit(){
		loadTime = startLimit();
		return DateTime.Compare(loadTime, DateTime.Now) >= 0;
	}

	public void getLeftLimitTime(){
		leftTime = leftLimitTime(loadTime, out isOverSoon);
	}

	public static DateTime startLimit(){
		if(FileData.loadingTime == "-10"){
			FileData.loadingTime = DateTime.Now.AddDays(AdjustData.limitDay).ToString();
			FileData.saveLoadTime();
		}
		return DateTime.Parse(FileData.loadingTime);
	}

	// The time left as hours:minutes:seconds; isOverSoon -1 once it has passed, 1 within its last day.
	public static string leftLimitTime(DateTime loadTime, out int isOverSoon){
		TimeSpan left = loadTime - DateTime.Now;
		if(left.Ticks < 0){
			isOverSoon = -1;
			left = TimeSpan.Zero;
		}
		else{
			isOverSoon = left.TotalDays < 1 ? 1 : 0;
		}
		return (int)left.TotalHours + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
	}

	public void displayUI(){
		gameObject.SetActive(true);
	}

	public void CarnivalUIBtnOnClick(GameObject obj){
		switch(obj.name){
		case "OK":
			gameObject.SetActive(false);
			mainUI.unDisplayMain();
			mainUI.garageDisplayUi.displayGarage(0);
			mainUI.garageDisplayUi.displayMotorIndex = 2;
			mainUI.garageDisplayUi.displayThisMotor();
			break;
		case "Exit":
			gameObject.SetActive(false);
			mainUI.displayMain();
			break;
		}
		mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
	}
}
