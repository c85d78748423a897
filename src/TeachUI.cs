/*
 * Drives the in-game tutorial as a chain of steps tracked in myState. Most steps have a Start
 * method and an End method. Start freezes time with Time.timeScale = 0, stops all sound, shows a
 * guide object and informs gameUIController and ct_motor. End resumes audio, hides the guide,
 * restores time scale 1 and moves myState to an in-between state named after the next step.
 * startTeach opens the control-mode choice, the OK button begins the acceleration step, and later
 * Start methods are called from outside, for example by TitlTrigger.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class TeachUI : MonoBehaviour
{

	
	public Controler controler;
	public TeachUI.STATE myState;
	//选择操作模式指引
	public GameObject chooseModeObj;
	public UIEventListener modeGravityBtn;
	public UIEventListener modeHandleBtn;
	public GameObject buttonDuihao;
	public GameObject gravityDuihao;
	
	//加速指引
	public GameObject accObj;
	public GameObject accFinger;

	//减速指引
	public GameObject brakeObj;
	public GameObject brakeFinger;

	//提车刹车指引
	public GameObject RaiseObj;
	public GameObject RaiseFinger;

	//翘头指引
	public GameObject titlButtonobj;
	public GameObject titlGravityobj;
	public GameObject titlFinger;
	public float titlStartTime;

	//是否第一次掉到地上
	public bool isFirstDropGround;
	//氮气按钮
	public GameObject nitroButtonObj;
	public GameObject nitroTipsObj;
	//终点指引
	public GameObject pointObj;
	
	public UIEventListener nitroBox;
	public UIEventListener pointBox;

	public bool isReachPoint = false;
    void Start ()
	{
		// All four listeners share one handler that tells them apart by GameObject name. The
		// objects must therefore be named Gravity, Handle, nitroBox and pointBox.
		modeGravityBtn.onPress += TeachUIBtnOnPress;
		modeHandleBtn.onPress += TeachUIBtnOnPress;
		nitroBox.onPress += TeachUIBtnOnPress;
		pointBox.onPress += TeachUIBtnOnPress;


	}

	private void TeachUIBtnOnPress(GameObject obj, bool isPressed)
	{
		// Acts only on press down, never on release.
		if (isPressed)
		{
			switch (obj.name)
			{
				case "Gravity":
					// Gravity stores mode 1 and Handle mode 0. Choosing does not close the dialog,
					// which stays open until OkBtn.
					chooseModeEnd(1);
					break;
				case "Handle":
					chooseModeEnd(0);
					break;
				case "nitroBox":
					NitroTipsEnd();
					break;
				case "pointBox":
					pointEnd();
					break;

				default:
					break;
			}
		}
	}

	public void TeachUIBtnOnClick(GameObject obj)
	{
		switch (obj.name)
		{
			case "OkBtn":
				// Time is restored here, but accStart freezes it again for the acceleration guide.
				Time.timeScale = 1;
				chooseModeObj.SetActive(false);
				accStart();
				break;
			default:
				break;
		}
	}

	public void startTeach()
	{
		chooseModeStart();
	}

	public void chooseModeStart()
	{
		// Time stays frozen while the mode dialog is open. The game HUD is hidden, and the tick
		// shows the saved mode.
		Time.timeScale = 0;
		myState = STATE.chooseMode;
		chooseModeObj.SetActive(true);
		controler.gameUIController.unDisplayUI();
		//设置对话框的状态
		setDuihao(FileData.isUseGravity);
		controler.myAudio.stopAllSound();
	}

	public void chooseModeEnd(int index)
	{
		// The choice is written to FileData and saved at once, then the tick is moved to match.
		FileData.isUseGravity = index;
		FileData.saveIsUseGravity();

		setDuihao(index);
	}

	public void setDuihao(int index)
	{
		// Only 0 shows the button tick; any other value shows the gravity tick.
		if (index == 0)
		{
			buttonDuihao.SetActive(true);
			gravityDuihao.SetActive(false);
		}
		else
		{
			buttonDuihao.SetActive(false);
			gravityDuihao.SetActive(true);
		}
	}

	public void accStart()
	{
		controler.myAudio.stopAllSound();
		controler.gameUIController.isTeach = false;
		myState = STATE.Acc;
		accObj.SetActive(true);
		// The finger is placed at the button's local position offset by (25, -50, 0), the same
		// offset used for the brake, raise and pitch-up fingers.
		accFinger.transform.localPosition = controler.gameUIController.accButton.transform.localPosition + new Vector3(25, -50, 0);
		// Unlike the later steps, this one also clears gameUIController.isTeach and passes the
		// state through teachDisplayUI rather than setting teachState directly.
		controler.gameUIController.teachDisplayUI(myState);
		controler.ct_motor.teachSetNoUse();
		Time.timeScale = 0;
	}

	public void accEnd()
	{
		controler.myAudio.resume();
		myState = STATE.AccToBrake;
		accObj.SetActive(false);
		Time.timeScale = 1;
	}

    public void brakeStart()
	{
		controler.myAudio.stopAllSound();
		myState = STATE.Brake;
		brakeObj.SetActive(true);
		brakeFinger.transform.localPosition = controler.gameUIController.brakeButton.transform.localPosition + new Vector3(25, -50, 0);
		controler.gameUIController.teachState = myState;
		controler.ct_motor.teachSetNoUse();
		Time.timeScale = 0;
	}

	public void brakeEnd()
	{
		controler.myAudio.resume();
		myState = STATE.BrakeToTitl;
		brakeObj.SetActive(false);
		Time.timeScale = 1;
	}

	public void handleStart()
	{
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.Handle;
		controler.gameUIController.teachState = myState;
		RaiseObj.SetActive(true);
		RaiseFinger.transform.localPosition = controler.gameUIController.raiseButton.transform.localPosition + new Vector3(25, -50, 0);
		controler.ct_motor.teachSetNoUse();
	}

	public void handleEnd()
	{
		controler.myAudio.resume();
		myState = STATE.HandleToResult;
		controler.gameUIController.teachState = myState;
		RaiseObj.SetActive(false);
		Time.timeScale = 1;
	}

	public void titlStart()
	{
		
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.Titl;

		// Button mode shows the pitch-up button guide with its finger. Gravity mode shows the tilt
		// guide and records titlStartTime from realtimeSinceStartup, which keeps advancing while
		// timeScale is 0.
		if (!GameData.isGravity)
		{
			titlButtonobj.SetActive(true);
			titlFinger.transform.localPosition = controler.gameUIController.pitchUpButton.transform.localPosition + new Vector3(25, -50, 0);
		}
		else
		{
			titlGravityobj.SetActive(true);
			titlStartTime = Time.realtimeSinceStartup;
		}
            
		controler.ct_motor.teachSetNoUse();
		controler.gameUIController.teachDisplayUI(myState);
	}
    
	/// <summary>
	/// Hides both tilt guides without touching time scale, audio or state; NitroTipsStart calls it
	/// first.
	/// </summary>
	public void titlTipsEnd()
	{
		titlButtonobj.SetActive(false);
		titlGravityobj.SetActive(false);
	}

	public void titlEnd()
	{
		controler.myAudio.resume();
		myState = STATE.TitlToNitroTips;
		controler.gameUIController.teachState = myState;
		titlButtonobj.SetActive(false);
		titlGravityobj.SetActive(false);
		Time.timeScale = 1;
	}

	public void NitroStart()
	{
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.Nitro;
		controler.gameUIController.teachState = myState;
		nitroButtonObj.SetActive(true);
		controler.ct_motor.teachSetNoUse();
	}

	public void NitroEnd()
	{
		controler.myAudio.resume();
		myState = STATE.NitroToHandle;
		controler.gameUIController.teachState = myState;
		nitroButtonObj.SetActive(false);
		Time.timeScale = 1;
	}

	public void NitroTipsStart()
	{
		titlTipsEnd();
		// A flame push time of zero or less is raised to 2 before it is shown, so the displayed
		// value is never zero or negative.
		if (GamingStorageData.flamePushTime <= 0)
		{
			GamingStorageData.flamePushTime = 2;
		}
		controler.gameUIController.displayFlamePush(GamingStorageData.flamePushTime);
		controler.myAudio.stopAllSound();
		Time.timeScale = 0;
		myState = STATE.NitroTips;
		nitroTipsObj.SetActive(true);
		controler.gameUIController.teachState = myState;
		controler.ct_motor.teachSetNoUse();
	}

	public void NitroTipsEnd()
	{
		controler.myAudio.resume();
		Time.timeScale = 1;
		myState = STATE.NitroTipsToPoint;
		controler.gameUIController.teachState = myState;
		nitroTipsObj.SetActive(false);
	}

	public void pointStart()
	{
		// isReachPoint limits this step to one run; later calls return at once, as no method here
		// clears the flag.
		if (isReachPoint)
		{
			return;	
		}
		controler.myAudio.stopAllSound();
		isReachPoint = true;
		Time.timeScale = 0;
		myState = STATE.Point;
		pointObj.SetActive(true);
		controler.gameUIController.teachState = myState;
		controler.ct_motor.teachSetNoUse();
	}

	public void pointEnd()
	{
		controler.myAudio.resume();
		Time.timeScale = 1;
		myState = STATE.PointToNitro;
		controler.gameUIController.teachState = myState;
		pointObj.SetActive(false);
	}

	//教学标记重置
	public void reset()
	{
		isFirstDropGround = false;
		// Rolls back in-between states: NitroToHandle returns to PointToNitro, and TitlToNitroTips
		// or NitroTipsToPoint return to AccToBrake. Any other state is left as it is.
		if (myState == STATE.NitroToHandle)
			myState = STATE.PointToNitro;
		if (myState == STATE.TitlToNitroTips || myState == STATE.NitroTipsToPoint)
		{
			myState = STATE.AccToBrake;
		}
	}

	/// <summary>
	/// Each guide state is followed by an in-between state named after the step it leads to, which
	/// the End methods set while play continues.
	/// </summary>
	public enum STATE
	{
		chooseMode,
		Acc,
		AccToBrake,
		Brake,
		BrakeToTitl,
		Titl,
		TitlToNitroTips,
		NitroTips,
		NitroTipsToPoint,
		Point,
		PointToNitro,
		Nitro,
		NitroToHandle,
		Handle,
		HandleToResult,
	}
}
