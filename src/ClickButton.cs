/*
 * Turns raw mouse or touch input into press, drag-in, click and leave events for one button,
 * keeping its progress in newState. A press inside the area that the touch delegate accepts moves
 * WAIT to TOUCH, or to MOVE when the pointer arrives already held, and a release inside fires
 * click. Leaving the area while pressed fires leave, which also follows every click and returns
 * the state to WAIT. Mouse input is read on every platform except Android, touches only on
 * Android, and a parent button reads neither.
 */
using UnityEngine;

public class ClickButton : BaseButton
{
	public int bigMapIndex;
	
	public int smallMapIndex;
	
	public Animation link;
	
	new void Start()
	{
		oldState = ButtonState.WAIT;
		newState = ButtonState.WAIT;
	}
	
	public new bool touch()
	{
		return touchDelegate(this);
	}
	
	public void click()
	{

		clickDelegate(this);
		leave();
	}
	
	public void leave()
	{
		leaveDelegate(this);
		
		reset();
	}
	
	void reset()
	{
		newState = ButtonState.WAIT;
	}
	
	new void Update()
	{
		if(!isParent)
		{
			if(Application.platform != RuntimePlatform.Android)
			{
				if(inArea(Input.mousePosition, gameObject))
				{
					if(Input.GetMouseButtonDown(0))
					{
						if(touch())
						{
							newState = ButtonState.TOUCH;
						}
					}
					else if(Input.GetMouseButtonUp(0))
					{
						if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE)
						{
							newState = ButtonState.CLICK;
							click();
						}
					}
					else if(Input.GetMouseButton(0))
					{
						if(newState == ButtonState.WAIT && touch())
						{
							newState = ButtonState.MOVE;
						}
					}
				}
				else
				{
					if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE)
					{
						leave();
					}
				}
			}
			else
			{
				// isTouch records whether any finger is inside the area this frame. If none is, or
				// no finger is down at all, a pending press is dropped through leave.
				if(Input.touchCount > 0)
				{
					isTouch = false;
					
					for(int i=0;i<Input.touches.Length;i++)
					{
						Touch touch = Input.touches[i];
						
						if(inArea(touch.position, gameObject))
						{
							isTouch = true;
							
							if(touch.phase == TouchPhase.Began)
							{
								if(newState == ButtonState.WAIT)
								{
									if(this.touch())
									{
										newState = ButtonState.TOUCH;
									}
								}
							}
							else if(touch.phase == TouchPhase.Moved)
							{
								if(newState == ButtonState.WAIT)
								{
									if(this.touch())
									{
										newState = ButtonState.MOVE;
									}
								}
							}
							else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
							{
								if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE )
								{
									newState = ButtonState.CLICK;
									click();
								}
							}
						}
					}
					if(!isTouch)
					{
						if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE )
						{
							leave();
						}
					}
				}
				else
				{
					if(newState == ButtonState.TOUCH || newState == ButtonState.MOVE )
					{
						leave();
					}
				}
			}
		}
	}
}
