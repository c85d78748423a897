using UnityEngine;

/// <summary>
/// 3D对象拖拽旋转类[from ngui]
/// </summary>
public class NGUIDrag3D : MonoBehaviour {

	/// <summary>
	/// 速度速度.
	/// </summary>
	public Vector2 dragScale;
	/// <summary>
	/// 旋转对象.
	/// </summary>
	public Transform target;
	/// <summary>
	/// 跟踪对象
	/// </summary>
	public UIWidget uiWidget;
	/// <summary>
	/// 自动[旋转].
	/// </summary>
	public bool autoRotate;
	/// <summary>
	/// 旋转速度.
	/// </summary>
	public Vector2 rotateSpeed = new Vector2(20f, 20f);

	bool dragging;

	#region Binding
	/// <summary>
	/// 注册物体移动函数[by ngui].
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="delta">Delta.</param>
	void OnWidgetDrag (GameObject go, Vector2 delta)
	{
		if (target != null && enabled) 
		{
			//旋转坐标
			delta.Scale(dragScale);
			// Only X and Y Euler angles are changed; assigning a Vector2 sets Z to 0.
			Vector2 result = (Vector2)target.localEulerAngles;
			// Horizontal drag turns about Y and vertical drag about X, both scaled by dragScale.
			result.y -= delta.x;
			result.x -= delta.y;
			target.localEulerAngles = result;
		}
	}
	/// <summary>
	/// 按下注册[by ngui]
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="isPressed">If set to <c>true</c> is pressed.</param>
	void OnWidgetPress (GameObject go, bool isPressed)
	{
		// Auto-rotation pauses while the widget is pressed.
		dragging = isPressed;
	}
	#endregion

	#region Mono
	void Start ()
	{
		//初始化对象
		if (uiWidget == null)
		{
			uiWidget = GetComponent<UIWidget>();
		}
		
		//注册事件绑定
		UIEventListener uiEvent = UIEventListener.Get(uiWidget.gameObject);
		// Adds to existing handlers rather than replacing them.
		uiEvent.onDrag = (UIEventListener.VectorDelegate)System.Delegate.Combine(uiEvent.onDrag, new UIEventListener.VectorDelegate(OnWidgetDrag));
		UIEventListener pressEvent = UIEventListener.Get(uiWidget.gameObject);
		pressEvent.onPress = (UIEventListener.BoolDelegate)System.Delegate.Combine(pressEvent.onPress, new UIEventListener.BoolDelegate(OnWidgetPress));
	}

	/// <summary>
	/// 检测模拟 推动执行旋转
	/// </summary>
	void Update ()
	{
		if (autoRotate && !dragging) 
		{
			// Auto-rotation uses the drag path, so dragScale also scales rotateSpeed.
			OnWidgetDrag(null, new Vector2(rotateSpeed.x * Time.deltaTime, rotateSpeed.y * Time.deltaTime));
		}
	}
	#endregion
}
