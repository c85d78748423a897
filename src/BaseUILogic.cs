using UnityEngine;

/// <summary>
/// Base of the old-UI screens. A screen creates its buttons in findTransform, and the common
/// helpers below give each button its press/unpress clips and route its touch, tap, leave and drag
/// to the screen's four handlers.
/// </summary>
public abstract class BaseUILogic : MonoBehaviour
{
	/// <summary>
	/// Builds the screen's buttons. Each call adds them again, so a screen runs it once.
	/// </summary>
	public void init()
	{
		findTransform();
	}

	//创建按钮
	public abstract void findTransform();

	//按下: 返回false时按钮不进入按下状态, 之后也不会有点击
	public abstract bool commonTouchButton(BaseButton obj);

	//点击: 在按钮上松开
	public abstract void commonTapButton(BaseButton obj);

	//离开: 松开或移出按钮
	public abstract void commonLeaveButton(BaseButton obj);

	//拖动: 列表按钮按住移动
	public abstract void commonDragButton(BaseButton obj);

	/// <summary>
	/// Clip names on the button's own Animation (or its PauseButtonAnimation): the pause set is
	/// for the big buttons.
	/// </summary>
	public void commonPauseButtonAnimationSet(BaseButton baseButton)
	{
		baseButton.pressAnimationStr = "PauseButtonPress";
		baseButton.unPressAnimationStr = "PauseButtonUnPress";
	}

	/// <summary>
	/// The cube set is for the small buttons.
	/// </summary>
	public void commonCubeButtonAnimationSet(BaseButton baseButton)
	{
		baseButton.pressAnimationStr = "CubeButtonPress";
		baseButton.unPressAnimationStr = "CubeButtonUnPress";
	}

	/// <summary>
	/// Routes the button's four events to this screen's handlers.
	/// </summary>
	public void commonClickButtonDelegateSet(BaseButton baseButton)
	{
		baseButton.touchDelegate = commonTouchButton;
		baseButton.clickDelegate = commonTapButton;
		baseButton.leaveDelegate = commonLeaveButton;
		baseButton.dragDelegate = commonDragButton;
	}

	public bool checkIsClickButton(BaseButton obj)
	{
		return obj is ClickButton;
	}

	/// <summary>
	/// True for either list, across or vertical.
	/// </summary>
	public bool checkIsListButton(BaseButton obj)
	{
		return obj is ListButton;
	}
}
