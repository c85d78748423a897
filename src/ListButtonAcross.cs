using UnityEngine;

/// <summary>
/// Horizontal list button: ListButtonVertical with x for y, in the 800-unit design width. Used by
/// the level list (pages) and the garage (turning the motor).
/// </summary>
public class ListButtonAcross : ListButton
{
    public override bool checkIsDrag()
    {
        // Rightward movement beyond the threshold counts as a drag; diff is the move converted to
        // 800-unit design width times 0.7.
        if ((Input.mousePosition.x - start) > distance)
        {
            dir = UiSign.RIGHT;
            diff = (((Input.mousePosition.x - start) / GlobalDefine.screenScale.x) / 800f) * 0.7f;
            // Speed is capped at 0.7 per second, and diff is recomputed so it stays consistent
            // with the capped speed.
            speed = diff / (Time.time - touchTime);
            if (speed > 0.7f)
            {
                speed = 0.7f;
                diff = speed * (Time.time - touchTime);
            }
            return true;
        }
        // Movement within distance in either direction is not a drag.
        if ((start - Input.mousePosition.x) <= distance)
        {
            return false;
        }
        dir = UiSign.LEFT;
        diff = (((Input.mousePosition.x - start) / GlobalDefine.screenScale.x) / 800f) * 0.7f;
        speed = diff / (Time.time - touchTime);
        // Leftward movement gives negative diff and speed, capped at -0.7.
        if (speed < -0.7f)
        {
            speed = -0.7f;
            diff = speed * (Time.time - touchTime);
        }
        return true;
    }

    public void drag()
    {
        this.dragDelegate(this);
    }

    public override void getDistance()
    {
        // Drag threshold is 10 design pixels scaled to the screen width.
        distance = GlobalDefine.screenScale.x * 10f;
    }

    public void leave()
    {
        this.leaveDelegate(this);
    }

    private void Start()
    {
        this.getDistance();
    }

    private void Update()
    {
        if (this.inArea(Input.mousePosition, base.gameObject))
        {
            if (Input.GetMouseButtonDown(0))
            {
                start = Input.mousePosition.x;
                this.newState = ButtonState.TOUCH;
                this.touchTime = Time.time;
            }
            if (Input.GetMouseButton(0) && this.checkIsDrag())
            {
                this.newState = ButtonState.DRAG;
                // Each drag reports the movement since the last reported drag; touchTime is kept,
                // so speed divides by the whole time since the touch.
                start = Input.mousePosition.x;
                this.drag();
            }
            if (Input.GetMouseButtonUp(0) && ((this.newState == ButtonState.TOUCH) || (this.newState == ButtonState.DRAG)))
            {
                this.leave();
                this.newState = ButtonState.WAIT;
            }
        }
        else if ((this.newState == ButtonState.TOUCH) || (this.newState == ButtonState.DRAG))
        {
            this.leave();
            this.newState = ButtonState.WAIT;
        }
    }
}
