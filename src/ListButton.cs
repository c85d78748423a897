using UnityEngine;

/// <summary>
/// Base of the list buttons: a press on the list background that is dragged along one axis. The
/// subclass sets the drag threshold in getDistance and, in checkIsDrag, decides whether the pointer
/// has moved past it since start, filling dir, diff and speed.
/// </summary>
public abstract class ListButton : BaseButton
{
	/// <summary>
	/// Pointer coordinate along the list's axis where the current drag step began.
	/// </summary>
	public float start;

	/// <summary>
	/// Drag threshold in screen pixels.
	/// </summary>
	public float distance;

	/// <summary>
	/// Time.time of the touch-down; speed is measured from it.
	/// </summary>
	public float touchTime;

	public abstract bool checkIsDrag();

	public abstract void getDistance();
}
