/*
 * The in-game touch controls for a bike: findTransform finds child objects by lowercase name,
 * attaches ClickButton components, stores each button's idle texture and wires shared animations
 * and delegates. The press, tap and release handlers start or stop ct_motor actions, swap between
 * idle and pressed textures and play button animations. They act only when the game is ready,
 * isStart is set and help is not open (the isTeach field). In the tutorial (GameData.isTeach),
 * teachState blocks controls that have not been taught yet, and some presses end a lesson through
 * controler.teachUI. The show and hide methods switch buttons on and off and place the raise
 * button by gravity mode and screen width. Update lets keys drive the same motor calls off
 * Android; findTransform must run before any method that reads the button fields.
 */
using UnityEngine;
 
public class GamingClickUI : BaseUILogic {
	//控件
	const string ACC = "acc";
	const string BRAKE = "brake";
	const string PITCH_UP = "pitchup";
	const string PITCH_DOWN = "pitchdown";
	const string RAISE = "raise";
	const string RESET = "reset";
	const string FLAME_PUSH = "flamepush";
	const string HELP = "help";
	//control
	public Controler controler;
	public CT_Motor ct_motor;
	public CT_Biker ct_biker;
	public GameObject GuiParent;
	public ClickButton accButton,brakeButton,pitchUpButton,pitchDownButton,raiseButton,resetButton;
	public ClickButton flamePushButton;
	public ClickButton helpButton;
	public ClickButton skipButton;
	public GUITexture skipPic;
	public Texture accButtonPic,brakeButtonPic,pitchUpButtonPic,pitchDownButtonPic,raiseButtonPic,resetButtonPic;
	public Texture accButtonClickPic,brakeButtonClickPic,pitchUpButtonClickPic,pitchDownButtonClickPic,raiseButtonClickPic;
	/// <summary>
	/// Set in findTransform; Update sets isStart once more than 1.2 seconds have passed since then
	/// while the game is ready.
	/// </summary>
	private float startTime;
	/// <summary>
	/// Gates all three touch handlers and the keyboard; findTransform sets it at once when
	/// GamingStorageData.isStartPlay is true.
	/// </summary>
	private bool isStart = false;
	/// <summary>
	/// Set when the help button is tapped and cleared in reset; while true, all touch input is
	/// ignored. It is separate from GameData.isTeach, which marks the tutorial.
	/// </summary>
	public bool isTeach = false;
	/// <summary>
	/// Current tutorial step. teachDisplayUI writes it, and commonTouchButton moves it forward
	/// after the acc, brake and pitch lessons.
	/// </summary>
	public TeachUI.STATE teachState;

	#region 通用的按钮动画设置
    /// <summary>
    /// The reset button does not use this; findTransform gives it the pause animation set instead.
    /// </summary>
    public void commonButtonSet(ClickButton clickButton)
    {
		commonCubeButtonAnimationSet(clickButton);
		commonClickButtonDelegateSet(clickButton);
    }

	//通用的拖起事件
	public override void commonDragButton(BaseButton obj)
	{
	}

	//通用的放开按键后的事件
	public override void commonLeaveButton(BaseButton obj)
	{
		// Releases during failure or game over are ignored here; over() restores the idle textures
		// instead.
		if(controler.ct_game.isGetReady && !isTeach && isStart && !GameData.isFail && !GameData.isOver)
		{
			switch(obj.sign)
			{
				case UiSign.PLAY_GAME_UI_ACC:	
					// These blocked steps match the press handler's list, so a release is dropped
					// in exactly the steps where the press was dropped. This keeps start and end
					// calls to ct_motor paired.
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Brake) && !(GameData.isTeach && teachState == TeachUI.STATE.Titl) &&
						!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						accButton.GetComponent<GUITexture>().texture = accButtonPic;
						ct_motor.endAcc();
						obj.GetComponent<Animation>().Play(obj.unPressAnimationStr);
					}
					break;
				case UiSign.PLAY_GAME_UI_BRAKE:	
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Acc) && !(GameData.isTeach && teachState == TeachUI.STATE.Titl) &&
						!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						brakeButton.GetComponent<GUITexture>().texture = brakeButtonPic;
						ct_motor.endBrake();
						obj.GetComponent<Animation>().Play(obj.unPressAnimationStr);
					}
					break;
				case UiSign.PLAY_GAME_UI_PITCHUP:	
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						pitchUpButton.GetComponent<GUITexture>().texture = pitchUpButtonPic;
						ct_motor.endPitchUp();
						obj.GetComponent<Animation>().Play(obj.unPressAnimationStr);
					}
					break;
				case UiSign.PLAY_GAME_UI_PITCHDOWN:	
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						pitchDownButton.GetComponent<GUITexture>().texture = pitchDownButtonPic;
						ct_motor.endPitchDown();
						obj.GetComponent<Animation>().Play(obj.unPressAnimationStr);
					}
					break;
				case UiSign.PLAY_GAME_UI_RAISE:	
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Titl) && !(GameData.isTeach && teachState == TeachUI.STATE.Nitro)
							 && !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						// Raise has no end call on the motor; a release only restores the texture
						// and animation.
						raiseButton.GetComponent<GUITexture>().texture = raiseButtonPic;
						obj.GetComponent<Animation>().Play(obj.unPressAnimationStr);
					}
					break;
				case UiSign.PLAY_GAME_UI_RESET:
				case UiSign.PLAY_GAME_UI_HELP:
					if(!GameData.isTeach)
					{
						// Starts the press animation if it is not running, then switches to the
						// release animation.
						if(!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
						{
							obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
						}
						obj.GetComponent<Animation>().Play(obj.unPressAnimationStr);
					}
					break;
			}		
		}
	}
	
	//通用的按键事件
	public override void commonTapButton(BaseButton obj)
	{
		// Unlike press and release, tap does not check failure or game over up front; each case
		// checks them itself, and skip does not check them.
		if(controler.ct_game.isGetReady && !isTeach && isStart)
		{
			switch(obj.sign)
			{
				//功能键
				case UiSign.PLAY_GAME_UI_RESET:
					if(!GameData.isTeach)
					{
						if(!GameData.isFail && !GameData.isOver)
						{
							// Pausing is delayed by 1/60 of a second through Invoke, so pause()
							// runs after this tap handler has returned.
							Invoke("pause",0.01666667f);
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_FLAME_PUSH:
					if(!GameData.isFail && !GameData.isOver)
					{
						// Flame push is refused in the listed tutorial steps. In the Nitro step
						// the tap first ends the nitro lesson, then fires.
						if(!(GameData.isTeach && teachState == TeachUI.STATE.Titl) && !(GameData.isTeach && teachState == TeachUI.STATE.TitlToNitroTips) &&
							!(GameData.isTeach && teachState == TeachUI.STATE.NitroTipsToPoint) && !(GameData.isTeach && teachState == TeachUI.STATE.PointToNitro)
							 && !(GameData.isTeach && teachState == TeachUI.STATE.Handle) && !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.Point))
						{
							if(GameData.isTeach && teachState == TeachUI.STATE.Nitro)
							{
								controler.teachUI.NitroEnd();
							}
							ct_motor.startFlamePush();
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_HELP:
					if(!GameData.isTeach)
					{
						if(!GameData.isFail && !GameData.isOver)
						{
							// Opening help sets isTeach, which makes every touch handler ignore
							// input until reset clears it.
							controler.helpUI.startHelp();
							isTeach = true;
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_SKIP://skip
					// Skip works only in the tutorial and only in steps not on this list. The list
					// holds every lesson step, so skip is accepted between lessons.
					if(GameData.isTeach && !(GameData.isTeach && teachState == TeachUI.STATE.Acc) && !(GameData.isTeach && teachState == TeachUI.STATE.Titl) &&
						!(GameData.isTeach && teachState == TeachUI.STATE.Nitro) && !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
						&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point)
						&& !(GameData.isTeach && teachState == TeachUI.STATE.Brake))
					{
						controler.ct_pause.skip();
						skipPic.gameObject.active = false;
					}
					break;
			}
		}
	}

	//通用的按下按键后的事件
	public override bool commonTouchButton(BaseButton obj)
	{
		// Returns false when input is not accepted at all. Once the game is ready it returns true
		// even if the game has failed or the button was blocked.
		if(!isStart) return false;
		if(isTeach || !controler.ct_game.isGetReady) return false;
		if(!GameData.isFail && !GameData.isOver)
		{ 
			switch(obj.sign)
			{
				case UiSign.PLAY_GAME_UI_ACC:	
					// Pressing acc in the Acc step ends that lesson and sets AccToBrake before the
					// blocking check. Because of that, the same press also accelerates.
					if(GameData.isTeach && teachState == TeachUI.STATE.Acc)
					{
						controler.teachUI.accEnd();
						teachState = TeachUI.STATE.AccToBrake;
					}
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Brake) && !(GameData.isTeach && teachState == TeachUI.STATE.Titl) &&
						!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						ct_motor.startAcc();
						accButton.GetComponent<GUITexture>().texture = accButtonClickPic;
						if(!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
						{
							obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_BRAKE:	
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Acc) && !(GameData.isTeach && teachState == TeachUI.STATE.Titl) &&
						!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
						&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						// Brake is not on its own block list, so in the Brake step the press
						// passes. It then ends the lesson and moves to BrakeToTitl before braking.
						if(GameData.isTeach && teachState == TeachUI.STATE.Brake)
						{
							controler.teachUI.brakeEnd();
							teachState = TeachUI.STATE.BrakeToTitl;
						}
						ct_motor.startBrake();
						brakeButton.GetComponent<GUITexture>().texture = brakeButtonClickPic;
						if(!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
						{
							obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_PITCHUP:	
					// Either pitch button ends the tilt lesson and moves to TitlToNitroTips. Titl
					// is not blocked for pitch, so the press also pitches.
					if(GameData.isTeach && teachState == TeachUI.STATE.Titl)
					{
						controler.teachUI.titlEnd();
						teachState = TeachUI.STATE.TitlToNitroTips;
					}
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						ct_motor.startPitchUp();
						pitchUpButton.GetComponent<GUITexture>().texture = pitchUpButtonClickPic;
						if(!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
						{
							obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_PITCHDOWN:
					if(GameData.isTeach && teachState == TeachUI.STATE.Titl)
					{
						controler.teachUI.titlEnd();
						teachState = TeachUI.STATE.TitlToNitroTips;
					}
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Nitro)&& !(GameData.isTeach && teachState == TeachUI.STATE.Handle)
							&& !(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
					{
						ct_motor.startPitchDown();
						pitchDownButton.GetComponent<GUITexture>().texture = pitchDownButtonClickPic;
						if(!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
						{
							obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_RAISE:	
					if(!(GameData.isTeach && teachState == TeachUI.STATE.Titl) && !(GameData.isTeach && teachState == TeachUI.STATE.Nitro)
						)
					{
						// In the Handle step this ends the lesson but leaves teachState unchanged.
						// The raise itself still runs, because only NitroTips and Point are
						// blocked in the inner check.
						if(GameData.isTeach && teachState == TeachUI.STATE.Handle)
						{
							controler.teachUI.handleEnd();
						}
						if(!(GameData.isTeach && teachState == TeachUI.STATE.NitroTips) && !(GameData.isTeach && teachState == TeachUI.STATE.Point))
						{
							ct_motor.raise();
							raiseButton.GetComponent<GUITexture>().texture = raiseButtonClickPic;
							if(!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
							{
								obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
							}
						}
					}
					break;
				case UiSign.PLAY_GAME_UI_RESET:
				case UiSign.PLAY_GAME_UI_HELP:
					if(!GameData.isTeach)
					{
						if(!obj.GetComponent<Animation>().IsPlaying(obj.pressAnimationStr))
						{
							obj.GetComponent<Animation>().Play(obj.pressAnimationStr);
						}
						// Reset and help only animate and play the GUI sound on press; their
						// actions run on tap.
						controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
					}
					break;
			}		
		}
		return true;
	}
	#endregion
	
	/// <summary>
	/// Must run before any show, hide or handler method, since those read the button fields it
	/// fills.
	/// </summary>
	public override void findTransform(){
        startTime = Time.time;
		if(GamingStorageData.isStartPlay)
		{
			isStart = true;
		}
		// Activates every child first. GetComponentsInChildren as called here returns only active
		// objects, so hidden buttons would otherwise not be found.
		gameObject.SetActiveRecursively(true);
		for(int i=0;i<GetComponentsInChildren<Transform>().Length;i++)
		{
			Transform obj = GetComponentsInChildren<Transform>()[i];
           if(obj.name.ToLower().Equals(ACC))
           {
				accButton = obj.gameObject.AddComponent<ClickButton>();
				accButton.sign = UiSign.PLAY_GAME_UI_ACC;
				// Saves the idle texture before any press so that release and over() can put it
				// back. Flame push and help keep no saved texture.
				accButtonPic = accButton.GetComponent<GUITexture>().texture;
                commonButtonSet(accButton);
           }
			if(obj.name.ToLower().Equals(BRAKE))
			{
				brakeButton = obj.gameObject.AddComponent<ClickButton>();
				// The extra rect is scaled by GlobalDefine.screenScale.x; for example, a scale of
				// 1.5 gives Rect(-60, 0, 45, 0).
				brakeButton.addExtarRect(new Rect(-40* GlobalDefine.screenScale.x,0,30 * GlobalDefine.screenScale.x,0));
				brakeButton.sign = UiSign.PLAY_GAME_UI_BRAKE;
				brakeButtonPic = brakeButton.GetComponent<GUITexture>().texture;
				commonButtonSet(brakeButton);
			}
          if(obj.name.ToLower().Equals(PITCH_UP))
           {
				pitchUpButton = obj.gameObject.AddComponent<ClickButton>();
				pitchUpButton.sign = UiSign.PLAY_GAME_UI_PITCHUP;
				pitchUpButtonPic = pitchUpButton.GetComponent<GUITexture>().texture;
                commonButtonSet(pitchUpButton);
				// Gravity mode hides both pitch buttons here. reset and the display methods repeat
				// this rule.
				if(GameData.isGravity)
				{
					obj.gameObject.active = false;
				}
            }
			if(obj.name.ToLower().Equals(PITCH_DOWN))
			{
				pitchDownButton = obj.gameObject.AddComponent<ClickButton>();
				pitchDownButton.addExtarRect(new Rect(0,0,80 * GlobalDefine.screenScale.x,0));
				pitchDownButton.sign = UiSign.PLAY_GAME_UI_PITCHDOWN;
				pitchDownButtonPic = pitchDownButton.GetComponent<GUITexture>().texture;
				commonButtonSet(pitchDownButton);
				if(GameData.isGravity)
				{
					obj.gameObject.active = false;
				}
			}
			if(obj.name.ToLower().Equals(RAISE))
			{
				raiseButton = obj.gameObject.AddComponent<ClickButton>();
				raiseButton.addExtarRect(new Rect(0,0,40* GlobalDefine.screenScale.x,60 * GlobalDefine.screenScale.y));
				raiseButton.sign = UiSign.PLAY_GAME_UI_RAISE;
				raiseButtonPic = raiseButton.GetComponent<GUITexture>().texture;
				commonButtonSet(raiseButton);
				if(GameData.isGravity)
				{
					// Raise y is 0.05 in gravity mode, 0.26 on screens at most 400 px wide, and
					// 0.22 otherwise. resetRect follows each move so the hit area tracks the
					// button. This rule appears in four methods and must stay the same in each.
					obj.position = new Vector3(obj.gameObject.transform.position.x,0.05f,obj.gameObject.transform.position.z);
					raiseButton.resetRect();
				}
				else
				{
					if(Screen.width <= 400)
					{
						raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);
					}
					else 
					{
						raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);
					}
					raiseButton.resetRect();
				}
			}
			if(obj.name.ToLower().Equals(RESET))
			{
				resetButton = obj.gameObject.AddComponent<ClickButton>();
				resetButton.sign = UiSign.PLAY_GAME_UI_RESET;
				resetButtonPic = resetButton.GetComponent<GUITexture>().texture;
				// Uses the pause animation set instead of the cube set, but the same delegates.
				commonPauseButtonAnimationSet(resetButton);
				commonClickButtonDelegateSet(resetButton);
			}
			if(obj.name.ToLower().Equals(FLAME_PUSH))
			{
				flamePushButton = obj.gameObject.AddComponent<ClickButton>();
				flamePushButton.sign = UiSign.PLAY_GAME_UI_FLAME_PUSH;
				commonButtonSet(flamePushButton);
			}
			if(obj.name.ToLower().Equals(HELP))
			{
				helpButton = obj.gameObject.AddComponent<ClickButton>();
				helpButton.sign = UiSign.PLAY_GAME_UI_HELP;
				commonButtonSet(helpButton);
			}
		}
		// The skip button is built only for the tutorial. skipPic is hidden in every case, and
		// teachDisplayUI shows it later.
		if(GameData.isTeach)
		{
			skipButton = skipPic.gameObject.AddComponent<ClickButton>();
			skipButton.sign = UiSign.PLAY_GAME_UI_SKIP;
			commonButtonSet(skipButton);
		}
		skipPic.gameObject.active = false;
	}
	
	/// <summary>
	/// Restores the idle textures of the five hold buttons; flame push and help are not touched.
	/// </summary>
	public void over()
	{
		accButton.GetComponent<GUITexture>().texture = accButtonPic;
		brakeButton.GetComponent<GUITexture>().texture = brakeButtonPic;
		pitchUpButton.GetComponent<GUITexture>().texture = pitchUpButtonPic;
		pitchDownButton.GetComponent<GUITexture>().texture = pitchDownButtonPic;
		raiseButton.GetComponent<GUITexture>().texture = raiseButtonPic;
	}
	public void pause()
	{
		controler.ct_pause.pause();
	}
	  //暂停后显示暂停菜单时显示的按键
	public void pauseDisplayButton()
	{
		// In the tutorial the layout is rebuilt from teachUI's current step. skipButton exists
		// only when findTransform ran during the tutorial.
		if(GameData.isTeach)
		{
			teachDisplayUI(controler.teachUI.myState);
			skipButton.gameObject.active = true;
		}
		else
		{
			accButton.gameObject.active = true;
			brakeButton.gameObject.active = true;
			
			if(!GameData.isGravity)
			{
				pitchUpButton.gameObject.active = true;
				pitchDownButton.gameObject.active = true;
				if(Screen.width <= 400)
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);
				}
				else 
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);
				}
				raiseButton.resetRect();
			}
			else
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.05f,raiseButton.transform.position.z);
				raiseButton.resetRect();
			}
			raiseButton.gameObject.active = true;
		
			resetButton.gameObject.active = true;
			helpButton.gameObject.active = true;
			flamePushButton.gameObject.active = true;
		}
		// Runs in both branches, so the reset button shows its released state after the pause menu
		// closes.
		resetButton.GetComponent<Animation>().Play(resetButton.unPressAnimationStr);
	}
	
	//暂停后显示暂停菜单时不应该显示的按键
	public void pauseUnDisplayButton()
	{
		// Hides the same set as unDisplayButton.
		accButton.gameObject.active = false;
		brakeButton.gameObject.active = false;
		pitchUpButton.gameObject.active = false;
		pitchDownButton.gameObject.active = false;
		raiseButton.gameObject.active = false;
		resetButton.gameObject.active = false;
		helpButton.gameObject.active = false;
		flamePushButton.gameObject.active = false;
		if(GameData.isTeach)
		{
			skipPic.gameObject.active = false;
		}
	}
	
	
	public void reset()
	{
		// Clears the help flag so that touch input is accepted again.
		isTeach = false;
		// Reactivates every child, including pitch buttons and skipPic. That is why the gravity
		// and tutorial checks below hide them again.
		gameObject.SetActiveRecursively(true);
		// The reset button stays active but is scaled to zero.
		resetButton.gameObject.transform.localScale = new Vector3(0,0,0);
		if(GameData.isGravity)
		{
			raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.05f,raiseButton.transform.position.z);
			raiseButton.resetRect();
			pitchDownButton.gameObject.active = false;
			pitchUpButton.gameObject.active = false;
		}
		else
		{
			if(Screen.width <= 400)
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);
			}
			else 
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);
			}
			raiseButton.resetRect();
		}
		if(GameData.isTeach)
		{
			// teachDisplayUI hides all buttons and then shows only those allowed in the current
			// step.
			teachDisplayUI(controler.teachUI.myState);
		}
		if(!GameData.isTeach)
		{
			skipPic.gameObject.active = false;
		}
	}
	
	void Start() {
		init();
	}
	
	/// <summary>
	/// Chooses the layout from the step's integer value. Values 1 to 4 show only acc and brake; for
	/// example, a step worth 3 gives acc, brake and skip. Values of 5 or more show acc, brake,
	/// raise and, outside gravity mode, both pitch buttons. Any lower value leaves only skipPic.
	/// </summary>
	public void teachDisplayUI(TeachUI.STATE state)
	{
		teachState = state;
		// Clears every button first, so each step starts from an empty layout.
		unDisplayButton();
		skipPic.gameObject.active = true;
		if((int)state >= 1 && ((int)state) < 5)
		{
			accButton.gameObject.active = true;
			brakeButton.gameObject.active = true;
		}
		else if((int)state >= 5)
		{
			// Reset is turned on and then off a few lines later, so it ends hidden, as does help.
			// Flame push is not turned back on in any branch.
			resetButton.gameObject.active = true;
			helpButton.gameObject.active = false;
			resetButton.gameObject.active = false;
			
			accButton.gameObject.active = true;
			brakeButton.gameObject.active = true;
			
			if(!GameData.isGravity)
			{
				pitchUpButton.gameObject.active = true;
				pitchDownButton.gameObject.active = true;
				if(Screen.width <= 400)
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.26f,raiseButton.transform.position.z);
				}
				else 
				{
					raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.22f,raiseButton.transform.position.z);
				}
				raiseButton.resetRect();
			}
			else
			{
				raiseButton.transform.position = new Vector3(raiseButton.transform.position.x,0.05f,raiseButton.transform.position.z);
				raiseButton.resetRect();
			}
			raiseButton.gameObject.active = true;
			
			// Only steps of 5 or more pass the step on to gameUIController.
			controler.gameUIController.teachDisplayUI(teachState);
		}
	}
	public void unDisplayButton()
	{
		accButton.gameObject.active = false;
		brakeButton.gameObject.active = false;
		pitchUpButton.gameObject.active = false;
		pitchDownButton.gameObject.active = false;
		raiseButton.gameObject.active = false;
		resetButton.gameObject.active = false;
		helpButton.gameObject.active = false;
		flamePushButton.gameObject.active = false;
			
		// skipPic is hidden only in the tutorial; outside it, skipPic is left as it is.
		if(GameData.isTeach)
		{
			skipPic.gameObject.active = false;
		}
	}
	
	void Update() 
	{
		if(controler.ct_game.isGetReady)
		{
			// This is the delayed path that sets isStart when GamingStorageData.isStartPlay was
			// false at setup.
			if(Time.time - startTime > 1.2f)
			{
				isStart = true;
			}
			// Keys drive the bike on every platform except Android. A key's action ends in the
			// frame the key comes up, so a held touch button goes on.
			if (isStart && Application.platform != RuntimePlatform.Android && !GameData.isOver && !GameData.isFail)
			{
				// GetKey is true every frame a key is held, so the start call repeats each frame
				// and the end call fires once, on the frame GetKeyUp reports.
				if (Input.GetKey(KeyCode.W))
				{
					ct_motor.startAcc();
				}
				else if (Input.GetKeyUp(KeyCode.W))
				{
					ct_motor.endAcc();
				}
				
				if (Input.GetKey(KeyCode.S))
				{
					ct_motor.startBrake();
				}
				else if (Input.GetKeyUp(KeyCode.S))
				{
					ct_motor.endBrake();
				}
				if (Input.GetKey(KeyCode.A))
				{
					ct_motor.startPitchUp();
				}
				else if (Input.GetKeyUp(KeyCode.A))
				{
					ct_motor.endPitchUp();
				}
				if (Input.GetKey(KeyCode.D))
				{
					ct_motor.startPitchDown();
				}
				else if (Input.GetKeyUp(KeyCode.D))
				{
					ct_motor.endPitchDown();
				}
				// Raise repeats each frame Space is held and has no release action.
				if (Input.GetKey(KeyCode.Space))
				{
					ct_motor.raise();
				}
				if (Input.GetKey(KeyCode.F2))
				{
					// F2 sets GamingStorageData.flamePushTime to 3 before starting the flame push,
					// and it repeats each frame the key is held.
					GamingStorageData.flamePushTime = 3;
					ct_motor.startFlamePush();
				}
			}
		}
	}
}
