/*
 * Drives a horizontally paged level-select list. Each page is one big map, and the list parent
 * sits at x = -bigLevelIndex with a grid of small-level buttons. Drags move the parent directly.
 * On release, setRightPosition picks the current or next page and resumeRightPosition starts a
 * timed ease, which Update plays back from curve samples before snapping and re-enabling touch.
 * Page arrows, level taps, the Escape key and a timed tips popup all share isCanTouch and myState,
 * which gate every handler. chooseLevelDisplay supplies the display, purchase and animation flags
 * and is told to refresh after each move.
 */
using UnityEngine;

public class ChooseLevelList : BaseUILogic
{
	public ChooseLevelDisplay chooseLevelDisplay;
	
	public Curve myCurve;
	
	public GameObject listParent;

    public GameObject listBackgroundPic; 
	
	public ListButtonAcross listBackground;
	
	float parentStartPosition;
	
	public int bigLevelIndex;
	
	public bool isListMove;
	
	public bool isResumeStart;
	 
	float resumeStartTime;
	
	float resumeLastTime;
	
	float resumeLength;
	
	float resumeSpeed = 2;
	
	float resumeStartX;
	
	float resumeEndX;
	
	public GameObject beforeIndexListPic;
	
	public GameObject nextIndexListPic;
	
	public GameObject exitPic;
	
	public ClickButton exitButton; 
	
	public ClickButton beforeIndexListButton;
	
	public ClickButton nextIndexListButton;
	
	public GameObject tipsBackground;
	
	public UILabel tipsText;
	
	public ClickButton[,] clickButton = new ClickButton[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	
	public Animation[,] backgroundAnimation = new Animation[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
	
	/// <summary>
	/// Curve samples at 61 evenly spaced points, where index i holds the value at i/60.
	/// getCurveMessage fills them so that Update can read the ease without evaluating the curve
	/// each frame.
	/// </summary>
	public float[] myCurveSpeedMessage = new float[60 + 1];
	
	public STATE myState;
	
	public enum STATE{
		normal,
		tips,
	}
	
	/// <summary>
	/// Refuses a drag in direction 10000 on page 0, a drag in direction 10001 on the last page, and
	/// any drag while an ease is running. setRightPosition pairs 10000 with the move toward a lower
	/// page.
	/// </summary>
	public bool checkCanDrag(int dir)
	{
		if(dir == 10000 && bigLevelIndex == 0)
		{
			 return false;	
		}
		if(dir == 10001 && bigLevelIndex == AdjustData.BIG_MAP_COUNT -1)
		{
			return false;	
		}
		if(isResumeStart)
		{
			return false;	
		}
		return true;
	}
	
	/// <summary>
	/// Cleared by drags, arrow taps and easing. It is set again when the ease finishes or when a
	/// release needs no ease. While it is false, taps and Escape do nothing.
	/// </summary>
	public bool isCanTouch = true;
	
	public bool checkCanTouchTheButton(BaseButton obj)
	{
		return isCanTouch;	
	}
	
	
	
	new void Update()
	{
		// Escape leaves for the main menu only when the list is shown, no purchase is open, touch
		// is enabled and no tip is showing. It takes the same steps as the exit button.
		if(chooseLevelDisplay.isDisplay && Input.GetKeyDown(KeyCode.Escape) &&
		   !chooseLevelDisplay.commonClickUI.isPurchase && isCanTouch && myState == STATE.normal)
		{
			chooseLevelDisplay.desert = (int)MainUI.STATE.bounds;
			chooseLevelDisplay.unDisplayLevel();
			chooseLevelDisplay.mainUI.displayMain();
		}
		
		// The ease runs in three phases measured from resumeStartTime: it interpolates for
		// resumeLastTime seconds, holds the snapped position for another 0.25 s, then releases the
		// locks.
		if(isResumeStart)
		{
			// Once the hold ends, clear the move flags, give touch back and rebuild the level
			// buttons' rects for the final position.
			if(Time.time - resumeStartTime >= resumeLastTime + 0.25F)
			{
				isResumeStart = false;
				isListMove = false;
				isCanTouch = true;
				resetButtonRect();
			}
			else if(Time.time - resumeStartTime >= resumeLastTime)
			{
				// Runs on every frame of the hold. It snaps x to -bigLevelIndex to drop float
				// drift and makes that the base from which setRightPosition measures the next
				// drag. With a zero-length ease, resumeLastTime is 0, so this branch is reached at
				// once and the division below is never made.
				listParent.transform.position = new Vector3(-bigLevelIndex, listParent.transform.position.y, listParent.transform.position.z);
				parentStartPosition = listParent.transform.position.x;
				chooseLevelDisplay.baseListDisplay(bigLevelIndex);
				chooseLevelDisplay.reflectFollow();
			}
			else
			{
				// elapsed / resumeLastTime is below 1 here, so the sample index stays in 0..59.
				// For example, 0.1 s into a 0.35 s ease reads sample 17 and scales the distance
				// from resumeStartX to resumeEndX by that sample.
				listParent.transform.position = new Vector3(resumeStartX + (resumeEndX - resumeStartX) * 
				                                            myCurveSpeedMessage[(int)((Time.time - resumeStartTime) / resumeLastTime * 60)], listParent.transform.position.y, 
				                                            listParent.transform.position.z);
				chooseLevelDisplay.reflectFollow();
			}
			
		}
	}
	
	public void commonButtonSet(BaseButton baseButton)
	{
		commonCubeButtonAnimationSet(baseButton);
		commonClickButtonDelegateSet(baseButton);
	}

	public override void findTransform()
	{
		listBackground = listBackgroundPic.AddComponent<ListButtonAcross>();
		
		listBackground.sign = UiSign.CHOOSE_LEVEL_PARENT;
		
		commonButtonSet(listBackground);
		
		beforeIndexListButton = beforeIndexListPic.AddComponent<ClickButton>();
		
		// The extra rects widen the arrow hit areas, scaled by screenScale so they keep their size
		// relative to the screen.
		beforeIndexListButton.addExtarRect(new Rect(-40 * GlobalDefine.screenScale.x, -15 * GlobalDefine.screenScale.y, 80 * GlobalDefine.screenScale.x, 40 * GlobalDefine.screenScale.y));
		
		beforeIndexListButton.sign = UiSign.CHOOSE_LEVEL_BEFORE;
		
		commonButtonSet(beforeIndexListButton);
		
		nextIndexListButton = nextIndexListPic.AddComponent<ClickButton>();
		
		nextIndexListButton.addExtarRect(new Rect(-40 * GlobalDefine.screenScale.x, -15 * GlobalDefine.screenScale.y, 80 * GlobalDefine.screenScale.x, 40 * GlobalDefine.screenScale.y));
		
		nextIndexListButton.sign = UiSign.CHOOSE_LEVEL_NEXT;
		
		commonButtonSet(nextIndexListButton);
		
		exitButton = exitPic.AddComponent<ClickButton>();
		
		exitButton.addExtarRect(new Rect(0 * GlobalDefine.screenScale.x, -20 * GlobalDefine.screenScale.y, 60 * GlobalDefine.screenScale.x, 20 * GlobalDefine.screenScale.y));
		
		exitButton.sign = UiSign.CHOOSE_LEVEL_EXIT;
		
		commonButtonSet(exitButton);
		
		Transform[] transforms = listParent.GetComponentsInChildren<Transform>();
		
		foreach(Transform transform in transforms)
		{
			for(int a=0;a<AdjustData.BIG_MAP_COUNT;a++)
			{
				for(int b=0;b<AdjustData.SMALL_MAP_COUNT;b++)
				{
					// Level buttons are found by child name, matched case-insensitively against
					// smalllevel_a_b. A grid slot with no matching child stays null.
					if(transform.name.ToLower().Equals("smalllevel_" + a + "_" + b))
					{
						clickButton[a, b] = transform.gameObject.AddComponent<ClickButton>();
						backgroundAnimation[a, b] = chooseLevelDisplay.smallLevelUnit[a, b].background.animation;
						// link makes the press handlers animate the level's background instead of
						// the button. It also tells the tap handler that this is a level rather
						// than an arrow or the exit.
						clickButton[a, b].link = backgroundAnimation[a, b];
						// A flat row-major index: if SMALL_MAP_COUNT were 10, page 1 slot 2 would
						// get sign 12.
						clickButton[a, b].sign = a * AdjustData.SMALL_MAP_COUNT + b;
						clickButton[a, b].bigMapIndex = a;
						clickButton[a, b].smallMapIndex = b;
						commonButtonSet(clickButton[a, b]);
					}
				}
			}
		}
		
		getCurveMessage();
		
		// Setup runs on the active object, and then the list is hidden until something shows it.
		gameObject.SetActive(false);
	}
	
	public void getCurveMessage()
	{
		for(int i=0;i<=60;i++)
		{
			myCurveSpeedMessage[i] = myCurve.chooseLevelCurve.Evaluate(i / 60.0F);
		}
	}
	
	public void reset(int index)
	{
		// Jumps straight to a page with no ease, dropping any drag or ease in progress. Here y and
		// z are set to 0, unlike the ease, which keeps them.
		isListMove = false;
		isCanTouch = true;
		isResumeStart = false;
		
		bigLevelIndex = index;
		
		listParent.transform.position = new Vector3(-index, 0, 0);
		
		parentStartPosition = listParent.transform.position.x;

        resetButtonRect();

		chooseLevelDisplay.reflectFollow();
	}
	
	public void resetButtonRect()
	{
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++)
        {
            for (int j = 0; j < AdjustData.SMALL_MAP_COUNT; j++)
            {
                // Only levels that checkIsLevelIsOk accepts get their rect refreshed; the rest
                // keep their previous rects.
                if (chooseLevelDisplay.checkIsLevelIsOk(i, j))
                {
                	clickButton[i, j].resetRect();
                }
            }
        }
	}
	
	public override bool commonTouchButton(BaseButton obj)
	{
		// The press is still accepted with true while the display's side animation plays or while
		// a purchase, a hidden list or a tip blocks input, but nothing animates or sounds. false
		// comes back only for non-click buttons or when touch is disabled.
		if(!chooseLevelDisplay.right.animation.isPlaying)
		{
			if(chooseLevelDisplay.commonClickUI.isPurchase)
			{
				return true;	
			}
			if(!chooseLevelDisplay.isDisplay)
			{
				return true;	
			}
			if(myState != STATE.normal)
			{
				return true;
			}
			
			if(!checkIsClickButton(obj) || !checkCanTouchTheButton(obj))
			{
				return false;
			}

			if(((ClickButton)obj).link != null)
			{
				((ClickButton)obj).link.enabled = true;

                // The sound block below is unconditional, so the button sound plays on every
                // accepted press even if the press animation was already running.
                if (!((ClickButton)obj).link.IsPlaying("LevelMapPress"))
				    ((ClickButton)obj).link.Play("LevelMapPress");
				
				{
					chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				}
			}
			else
			{
				if(!obj.animation.IsPlaying(obj.pressAnimationStr))
					obj.animation.Play(obj.pressAnimationStr);
				
				{
					chooseLevelDisplay.mainUI.myAudio.playSound(Audio.STATE_AUDIO_NAME.GUI_BUTTON);
				}
			}
		}
		return true;
	}
	
	public override void commonDragButton(BaseButton obj)
	{
		if(!chooseLevelDisplay.right.animation.isPlaying && 
		   chooseLevelDisplay.isDisplay && !chooseLevelDisplay.commonClickUI.isPurchase && myState == STATE.normal)
		{
			// Any drag on the list disables touch first, so a drag that began on a level is never
			// taken as a tap. This holds even when checkCanDrag then refuses to move the list.
			if(checkIsListButton(obj))
			{
				isCanTouch = false;
			}
			if(checkIsListButton(obj) && checkCanDrag(obj.dir))
			{
				isListMove = true;
				
				// obj.diff is added straight to world x, so the list follows the pointer until
				// release.
				listParent.transform.position += new Vector3(obj.diff, 0, 0);
				
				chooseLevelDisplay.reflectFollow();
			}
		}
	}
	
	public override void commonLeaveButton(BaseButton obj)
	{
		if(!chooseLevelDisplay.right.animation.isPlaying && 
		   !chooseLevelDisplay.commonClickUI.isPurchase && chooseLevelDisplay.isDisplay && myState == STATE.normal)
		{
			if(checkIsClickButton(obj))
			{
				if(((ClickButton)obj).link != null)
				{
					((ClickButton)obj).link.Play("LevelMapUnPress");
				}
				else
				{
					obj.animation.Play(obj.unPressAnimationStr);
				}
			}
			
			// A release after a real drag hands over to setRightPosition to pick the page. A
			// release with touch disabled but no list movement just gives touch back.
			// ClickButton.click fires the leave handler as well, so this also runs after taps.
			if(checkIsListButton(obj))
			{
				if(!isCanTouch && !isResumeStart && isListMove)
				{
					setRightPosition(obj);
				}
				else if(!isCanTouch)
				{
					isCanTouch = true;
				}
			}
		}
	}
	
	public override void commonTapButton(BaseButton obj) 
	{
		if(!chooseLevelDisplay.commonClickUI.isPurchase && !chooseLevelDisplay.right.animation.isPlaying && 
		   chooseLevelDisplay.isDisplay && myState == STATE.normal && 
		   checkIsClickButton(obj))
		{
			if(checkCanTouchTheButton(obj))
			{
				if(((ClickButton)obj).link != null)
				{
					parseLevel((ClickButton)obj);
				}
				else
				{
					// Arrows change the page first and then ease by one unit the opposite way,
					// because the list sits at x = -bigLevelIndex. At either end the tap is
					// ignored. Touch stays off until Update finishes the ease.
					switch(obj.sign)
					{
					case UiSign.CHOOSE_LEVEL_NEXT:
							if(bigLevelIndex < AdjustData.BIG_MAP_COUNT - 1)
							{
								isCanTouch = false;
								
								bigLevelIndex++;
								
								resumeRightPosition(-1);
								
							}
							break;
						case UiSign.CHOOSE_LEVEL_BEFORE:
							if(bigLevelIndex > 0)
							{
								isCanTouch = false;
								
								bigLevelIndex--;
								
								resumeRightPosition(1);
							}
							break;
						case UiSign.CHOOSE_LEVEL_EXIT:
							chooseLevelDisplay.desert = (int)MainUI.STATE.bounds;
							chooseLevelDisplay.unDisplayLevel();
							chooseLevelDisplay.mainUI.displayMain();
							break;
					}
				}
			}
		}
	}
	
	public void parseLevel(ClickButton button)
	{
		// The page comes from bigLevelIndex, the page on show; the slot comes from the button.
		int i = bigLevelIndex;
		int j = button.smallMapIndex;
		if(FileData.checkSmallMapCanPlay(i, j))
		{
			GameData.bigMapIndex = i;
			GameData.smallMapIndex = j;
			
			chooseLevelDisplay.toTask();
		}
		else
		{
			// A locked level plays the release animation at once, since no scene change follows.
			button.link.Play("LevelMapUnPress");
				if(FileData.checkBigMapCanPlay(i))
                {
					int differ = 0;
					// When the page is playable, slots 5 to 9 add 10 stars to the page's
					// mapLockStar value and every other slot adds 20. For example, slot 7 on a
					// page whose value is 30 asks for 40. A locked page shows the base value
					// alone.
					if(j>4 && j<=9)
					{
						differ = 10;
					}
					else
					{
						differ = 20;
					}
                    displayTips("Collect " + (AdjustData.mapLockStar[i] + differ) + " stars to unlock. (" + (AdjustData.mapLockStar[i] + differ - FileData.starCount) + " left)");
                }
                else
                {
                    displayTips("Collect " + AdjustData.mapLockStar[i] + " stars to unlock. (" + (AdjustData.mapLockStar[i] - FileData.starCount) + " left)");
                }
		}
	}
	
	public void displayTips(string str)
	{
		
		// The tips state blocks Escape, presses, drags and taps here. CommonClickUI.checkCanTouch
		// also reads it for the level screen.
		myState = STATE.tips;
		tipsText.text = str;
		
		tipsBackground.SetActive(true);
		
		tipsUndisplay();
	}
	
	public void tipsUndisplay()
	{
		tipsBackground.animation.Play("TipsDisappear");
		
		// The fade starts as soon as the tip appears, and Invoke restores the normal state and
		// hides the tip 1.6 s later.
		Invoke("unDisplayTips", 1.6F);	
	}
	
	public void unDisplayTips()
	{
		myState = STATE.normal;
		tipsBackground.SetActive(false);
	}
	
	/// <summary>
	/// Chooses the page a release settles on. Moving more than 0.2 units from the page's base, or a
	/// flick of speed 0.3 or more in the matching direction, turns the page; otherwise the list
	/// eases back. For example, with base -1 on page 1 and a release at -1.3, 0.3 &gt; 0.2, so page
	/// 2 is chosen and the length is -1 - 1 + 1.3 = -0.7, easing to -2 in 0.35 s.
	/// </summary>
	public void setRightPosition(BaseButton obj)
	{
		
		if(listParent.transform.position.x >= parentStartPosition)
		{
			if(listParent.transform.position.x - parentStartPosition > 0.2F || 
				(obj.dir == 10000 && obj.speed >= 0.3F))
			{
				if(bigLevelIndex != 0)
				{
					bigLevelIndex--;
					resumeRightPosition(parentStartPosition + 1 - listParent.transform.position.x);
				}
			}
			else
			{
				resumeRightPosition(parentStartPosition - listParent.transform.position.x);
			}
		}
		else 
		{
			if(parentStartPosition - listParent.transform.position.x > 0.2F || 
			   (obj.dir == 10001 && obj.speed <= -0.3F))
			{
				if(bigLevelIndex != AdjustData.BIG_MAP_COUNT - 1)
				{
					bigLevelIndex++;
					resumeRightPosition(parentStartPosition - 1 - listParent.transform.position.x);
				}
			}
			else
			{
				resumeRightPosition(parentStartPosition - listParent.transform.position.x);
			}
		}
	}
	
	public void resumeRightPosition(float length)
	{
		// length is signed, and the duration is its size divided by resumeSpeed, which is 2 units
		// per second, so a one-page move of -1 lasts 0.5 s. Update reads these fields each frame
		// until the ease ends.
		isResumeStart = true;
		resumeStartTime = Time.time;
		
		resumeLength = length;
		
		resumeStartX = listParent.transform.position.x;
		
		resumeEndX = resumeStartX + resumeLength;
		
		resumeLastTime = Mathf.Abs(resumeLength / resumeSpeed);
	}
}
