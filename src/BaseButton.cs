using UnityEngine;

/// <summary>
/// Old-UI button over a GUITexture. It holds the sign the screens switch on, the press/unpress
/// clip names, the drag result of list buttons (dir, diff, speed), a hit rect in screen pixels and
/// the four delegates a screen sets with commonClickButtonDelegateSet. ClickButton and the list
/// buttons read the input themselves; this Update is the plain version.
/// </summary>
public class BaseButton : MonoBehaviour
{
	public enum ButtonState
	{
		WAIT,	//未按下
		TOUCH,	//按下
		MOVE,	//按住移入
		CLICK,	//点击
		DRAG,	//拖动
	}

	public delegate bool TouchDelegate(BaseButton obj);

	public delegate void ButtonDelegate(BaseButton obj);

	public TouchDelegate touchDelegate;

	public ButtonDelegate clickDelegate;

	public ButtonDelegate leaveDelegate;

	public ButtonDelegate dragDelegate;

	public int sign;

	public string pressAnimationStr;

	public string unPressAnimationStr;

	/// <summary>
	/// Drag direction of a list button: 10000 right, 10001 left, 10002 up, 10003 down.
	/// </summary>
	public int dir;

	/// <summary>
	/// Last drag step and its speed per second, signed along the list's axis.
	/// </summary>
	public float diff;

	public float speed;

	public ButtonState oldState;

	public ButtonState newState;

	/// <summary>
	/// A parent button takes no input of its own.
	/// </summary>
	public bool isParent;

	/// <summary>
	/// Set by ClickButton while some finger is inside.
	/// </summary>
	public bool isTouch;

	// Hit area in screen pixels (origin bottom left, as Input.mousePosition), kept until resetRect.
	Rect myRect;

	// Sum of the addExtarRect calls: offsets to x and y, additions to width and height.
	Rect extraRect;

	bool isRectSet;

	Vector3 lastPosition;

	void Awake()
	{
		resetRect();
	}

	/// <summary>
	/// Widens the hit area: x and y move its corner, width and height grow it, in pixels.
	/// </summary>
	public void addExtarRect(Rect rect)
	{
		extraRect = new Rect(extraRect.x + rect.x, extraRect.y + rect.y, extraRect.width + rect.width, extraRect.height + rect.height);
		resetRect();
	}

	/// <summary>
	/// Rebuilds the hit area from where the GUITexture is now: its viewport position in pixels plus
	/// its pixelInset, plus the extra rect. Without a GUITexture only the extra rect counts.
	/// </summary>
	public void resetRect()
	{
		Rect screenRect;
		GUITexture texture = GetComponent<GUITexture>();
		if(texture != null)
		{
			screenRect = texture.GetScreenRect();
		}
		else
		{
			Vector3 position = transform.position;
			screenRect = new Rect(position.x * Screen.width, position.y * Screen.height, 0, 0);
		}
		myRect = new Rect(screenRect.x + extraRect.x, screenRect.y + extraRect.y,
		                  screenRect.width + extraRect.width, screenRect.height + extraRect.height);
		isRectSet = true;
	}

	/// <summary>
	/// Whether the screen point pos is on the button; a hidden go never is.
	/// </summary>
	public bool inArea(Vector3 pos, GameObject go)
	{
		if(go == null || !go.activeInHierarchy)
		{
			return false;
		}
		if(!isRectSet)
		{
			resetRect();
		}
		return pos.x >= myRect.x && pos.x < myRect.x + myRect.width &&
		       pos.y >= myRect.y && pos.y < myRect.y + myRect.height;
	}

	/// <summary>
	/// Asks the screen whether it takes the press; false keeps the button waiting.
	/// </summary>
	public bool touch()
	{
		if(touchDelegate == null)
		{
			return true;
		}
		return touchDelegate(this);
	}

	protected void Start()
	{
		oldState = ButtonState.WAIT;
		newState = ButtonState.WAIT;
	}

	/// <summary>
	/// One pointer: the mouse off Android, the first touch on Android. Down over the button
	/// presses it, moving while held drags it, up over it clicks, and leaving it (or lifting
	/// elsewhere) releases it.
	/// </summary>
	protected void Update()
	{
		oldState = newState;
		if(isParent)
		{
			return;
		}

		Vector3 pos = Input.mousePosition;
		bool down = false;
		bool up = false;
		bool held = false;
		if(Application.platform != RuntimePlatform.Android)
		{
			down = Input.GetMouseButtonDown(0);
			up = Input.GetMouseButtonUp(0);
			held = Input.GetMouseButton(0);
		}
		else if(Input.touchCount > 0)
		{
			Touch first = Input.touches[0];
			pos = first.position;
			down = first.phase == TouchPhase.Began;
			up = first.phase == TouchPhase.Ended || first.phase == TouchPhase.Canceled;
			held = !up;
		}

		bool isPressed = newState == ButtonState.TOUCH || newState == ButtonState.MOVE || newState == ButtonState.DRAG;
		if(inArea(pos, gameObject))
		{
			if(down)
			{
				if(newState == ButtonState.WAIT && touch())
				{
					newState = ButtonState.TOUCH;
					playClip(pressAnimationStr);
				}
			}
			else if(up)
			{
				if(isPressed)
				{
					newState = ButtonState.CLICK;
					if(clickDelegate != null)
					{
						clickDelegate(this);
					}
					release();
				}
			}
			else if(held)
			{
				if(isPressed && pos != lastPosition)
				{
					newState = ButtonState.DRAG;
					if(dragDelegate != null)
					{
						dragDelegate(this);
					}
				}
			}
			else if(isPressed)
			{
				release();
			}
		}
		else if(isPressed)
		{
			release();
		}
		lastPosition = pos;
	}

	// Leave: the screen's handler, the unpress clip, back to WAIT.
	void release()
	{
		if(leaveDelegate != null)
		{
			leaveDelegate(this);
		}
		playClip(unPressAnimationStr);
		newState = ButtonState.WAIT;
	}

	void playClip(string clip)
	{
		if(!string.IsNullOrEmpty(clip) && animation != null)
		{
			animation.Play(clip);
		}
	}
}
