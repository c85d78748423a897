/*
 * Moves target along one axis by NGUI drag deltas scaled by dragScale, kept between minLimit and
 * maxLimit, and drives paging in LevelUIController. Each applied step sets its isListMove, and
 * releasing a press calls setRightPosition so the list settles on a page. Start hooks both
 * handlers onto the widget's event listener.
 */
using UnityEngine;

/// <summary>
/// ngui拖拽控制类.
/// 用于物品左右 或者 上下移动
/// </summary>
public class NGUIDragCtrl : MonoBehaviour {

	public enum ActionType
	{
		Action_MoveH,
		Action_MoveV	
	}

	/// <summary>
	/// 拖拽速度.
	/// </summary>
	public Vector2 dragScale;
	/// <summary>
	/// 绑定对象.
	/// </summary>
	public Transform target;
	/// <summary>
	/// 模拟按钮.
	/// </summary>
	public UIWidget uiWidget;
	/// <summary>
	/// 移动类型.
	/// </summary>
	public ActionType type;
	/// <summary>
	/// The minimum limit.
	/// </summary>
	public int minLimit;
	/// <summary>
	/// The max limit.
	/// </summary>
	public int maxLimit;

	bool dragging;

	#region Binding
	void OnWidgetDrag(GameObject go, Vector2 delta)
	{
		if (target != null && enabled) 
		{
			delta.Scale (dragScale);
			if (type == ActionType.Action_MoveH) 
			{
				Vector3 result = target.localPosition;
				result.x += delta.x;
				// A step that would cross a limit is dropped whole, so the target stops short
				// instead of being clamped; e.g. min -3840, at -3800, a -60 step is ignored.
				if(result.x > maxLimit || result.x < minLimit)
				{
					return;
				}
				target.localPosition = result;
			}
			else if(type == ActionType.Action_MoveV)
			{
				Vector3 result = target.localPosition;
				result.y += delta.y;
				if(result.y > maxLimit || result.y < minLimit)
				{
					return;	
				}
				target.localPosition = result;
			}
            // Reached only when the step was applied or the type matches neither axis.
            LevelUIController.instance.isListMove = true;
		}
	}

	void OnWidgetPress(GameObject go, bool isPressed)
	{
		// A release following a press snaps the list to a page.
		if(dragging && !isPressed)
		{
				LevelUIController.instance.setRightPosition();	
		}
		dragging = isPressed;
	}
	#endregion

	#region Mono
	void Start ()
	{
		if (uiWidget == null)
		{
			uiWidget = GetComponent<UIWidget>();
		}
		
		UIEventListener uiEvent = UIEventListener.Get(uiWidget.gameObject);
		// += keeps any handlers already on the listener.
		uiEvent.onDrag += new UIEventListener.VectorDelegate(OnWidgetDrag);
		
		UIEventListener pressEvent = UIEventListener.Get(uiWidget.gameObject);
		pressEvent.onPress += new UIEventListener.BoolDelegate(OnWidgetPress);

	}
	#endregion
}
