/*
 * In-game help overlay. startHelp freezes time, places highlight circles over the control buttons
 * for the current input mode, and points an arrow, circle and label at a remaining coin and at the
 * second checkpoint. Closing goes through endHelp, either from a tap on the back button that
 * findTransform sets up or from Escape after a short real-time delay. The isTeach flag keeps
 * startHelp and endHelp from repeating their work when called twice.
 */
using UnityEngine;

public class HelpUI : BaseUILogic
{
	public GUITexture stop;
    public ClickButton  stopButton;
	public Controler controler;
	public GUITexture accCircle;
	public GUITexture brakeCircle;
	public GUITexture pitchDownCircle;
	public GUITexture pitchUpCircle;
	public GUITexture raiseCircle;
	public GameObject gravityObj;
	public GameObject circleObj;
	public GameObject coinObj;
	public GameObject buttonClickObj;
	public GameObject coinArrow;
	public GameObject checkPointArrow;
	public GUIText coinText;
	public GUIText checkPointText;
	public GUITexture coinCircle;
	public GUITexture checkpointCircle;
	public Camera modelUiCamera;
	bool isTeach;
	public float startInvokeTime;
	public bool invokeFlag;

    public override void commonDragButton(BaseButton obj)
    {
      
    }
    public override void commonLeaveButton(BaseButton obj)
    {
       
    }
	
	
    public void commonSmallButtonSet(ClickButton clickButton)
    {
        commonCubeButtonAnimationSet(clickButton);
        commonClickButtonDelegateSet(clickButton);
    }
	
	public override void commonTapButton(BaseButton obj)
	{
		if(obj.sign==UiSign.TEACH_BACK)
		{
			endHelp();
		}
	}
	
	public override bool commonTouchButton(BaseButton obj)
	{
		// Plays the press animation only when it is not already playing, so repeated touches do
		// not restart it, and returns true every time.
		if(!obj.animation.IsPlaying(obj.pressAnimationStr))
			obj.animation.Play(obj.pressAnimationStr);
			
		return true;
	}
	public void endHelp()
	{
		gameObject.SetActive(false);
		if(isTeach)
		{
			invokeFlag=false;
			isTeach=false;
			
			// Restores normal speed, hides each overlay group that startHelp may have shown, and
			// clears the game UI's teaching flag.
			Time.timeScale=1.0f;
			buttonClickObj.SetActiveRecursively(false);
			gravityObj.SetActiveRecursively(false);
			circleObj.SetActiveRecursively(false);
			coinObj.SetActiveRecursively(false);
			
			stop.gameObject.active=false;
			controler.gameUIController.isTeach=false;
		}
	}

    public override void findTransform()
    {
        // TEACH_BACK is the sign commonTapButton checks before it calls endHelp.
        stopButton=stop.gameObject.AddComponent<ClickButton>();
        stopButton.sign=UiSign.TEACH_BACK;
        commonSmallButtonSet(stopButton);
		
    }
	
	void Start()
	{
		init();
	}
	public void startHelp()
	{
		gameObject.SetActive(true);
		
		if(!isTeach)
		{
			isTeach=true;
			// A timeScale of 0 freezes scaled time, which is why Update measures the close delay
			// with realtimeSinceStartup.
			Time.timeScale=0f;
			
			stop.gameObject.active=true;
			
			
			// In gravity mode the pitch circles are hidden and only the acceleration, brake and
			// raise circles are placed; otherwise all five follow their buttons.
			if(GameData.isGravity)
			{
				gravityObj.SetActiveRecursively(true);
				circleObj.SetActiveRecursively(true);
				coinObj.SetActiveRecursively(true);
				pitchUpCircle.gameObject.active=false;
				pitchDownCircle.gameObject.active=false;
				
				accCircle.transform.position=controler.gameUIController.accButton.transform.position;	
				brakeCircle.transform.position=controler.gameUIController.brakeButton.transform.position;
				raiseCircle.transform.position=controler.gameUIController.raiseButton.transform.position;
			}
			else
			{
				buttonClickObj.SetActiveRecursively(true);
				coinObj.SetActiveRecursively(true);
				circleObj.SetActiveRecursively(true);

				accCircle.transform.position=controler.gameUIController.accButton.transform.position;	
				brakeCircle.transform.position=controler.gameUIController.brakeButton.transform.position;
				pitchDownCircle.transform.position=controler.gameUIController.pitchDownButton.transform.position;
				pitchUpCircle.transform.position=controler.gameUIController.pitchUpButton.transform.position;
				raiseCircle.transform.position=controler.gameUIController.raiseButton.transform.position;
			}
			
			bool haveCoin=false;
			// Scans from the last coin down, so the markers go to the highest-index coin not yet
			// picked up; if every coin is taken, the coin markers are hidden.
			for(int i=GamingStorageData.pickUpCoin.Count-1;i>-1;i--)
			{
				if(!GamingStorageData.pickUpCoin[i])
				{
					coinArrow.gameObject.transform.position=controler.gameUIController.coin[i].transform.position-new Vector3(6.4f,8.2f,6f);
					// Circle and label use viewport coordinates from modelUiCamera, the space
					// GUITexture and GUIText positions use, while the arrow keeps a world-space
					// offset.
					coinCircle.gameObject.transform.position=modelUiCamera.WorldToViewportPoint(controler.gameUIController.coin[i].transform.position)+new Vector3(0,0.025f,0);
					coinText.gameObject.transform.position=modelUiCamera.WorldToViewportPoint(controler.gameUIController.coin[i].transform.position)-new Vector3(0.06f,0.12f,0);
					haveCoin=true;
					break;
				}
			}
			if(!haveCoin)
			{
				coinArrow.gameObject.active=false;
				coinCircle.gameObject.active=false;
				coinText.gameObject.active=false;
			}
			
			
			// The checkpoint markers always use checkPoint[1], so that entry must exist.
			checkPointArrow.gameObject.transform.position=controler.gameUIController.checkPoint[1].transform.position-new Vector3(6.4f,8.2f,8f);
			checkpointCircle.gameObject.transform.position=modelUiCamera.WorldToViewportPoint(controler.gameUIController.checkPoint[1].transform.position)+new Vector3(0,0.01f,0);
			checkPointText.gameObject.transform.position=modelUiCamera.WorldToViewportPoint(controler.gameUIController.checkPoint[1].transform.position)-new Vector3(0.06f,0.12f,0);
		}
		
		
	}
	void Update()
	{
		
		
		if(isTeach)
		{
			// Escape only hides the back button and records the time; endHelp waits until more
			// than 0.1 real seconds have passed.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(stopButton.gameObject.active)
				{
					stopButton.gameObject.active=false;
					invokeFlag=true;
					startInvokeTime=Time.realtimeSinceStartup;	
				}
			}
			if((Time.realtimeSinceStartup-startInvokeTime)>0.1f)
			{
				if(invokeFlag)
				{
					endHelp();
					invokeFlag=false;
				}
			}
		}

	}
}
