/*
 * Turns vertical mouse movement over this object into drag events for the ListButton base. Update
 * records the press position and time, then reports each movement beyond a threshold through
 * dragDelegate with dir, diff and speed set. It calls leaveDelegate on release or when the pointer
 * leaves the area.
 */
using UnityEngine;
public class ListButtonVertical : ListButton
{
    public override bool checkIsDrag()
    {
        if ((Input.mousePosition.y - start) > distance)
        {
            dir = UiSign.UP;
            // diff is the move as a fraction of a 480-unit reference height, times 0.7. With
            // screenScale.y at 1, a 48-pixel move gives 0.07; if it took 0.05 s, speed would be
            // 1.4, clamped to 0.7 with diff cut to 0.035.
            diff = (((Input.mousePosition.y - start) / GlobalDefine.screenScale.y) / 480f) * 0.7f;
            speed = diff / (Time.time - touchTime);
            if (speed > 0.7f)
            {
                speed = 0.7f;
                diff = speed * (Time.time - touchTime);
            }
            return true;
        }
        if ((start - Input.mousePosition.y) <= distance)
        {
            return false;
        }
        dir = UiSign.DOWN;
        // Here the pointer is below start, so diff and speed come out negative, and the clamp is
        // at -0.7.
        diff = (((Input.mousePosition.y - start) / GlobalDefine.screenScale.y) / 480f) * 0.7f;
        speed = diff / (Time.time - touchTime);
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
        // The drag threshold is 10 reference pixels scaled by screen height.
        distance = GlobalDefine.screenScale.y * 10f;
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
                start = Input.mousePosition.y;
                this.newState = ButtonState.TOUCH;
                this.touchTime = Time.time;
            }
            if (Input.GetMouseButton(0) && this.checkIsDrag())
            {
                this.newState = ButtonState.DRAG;
                // Resetting start makes each diff incremental, while touchTime stays at the press,
                // so speed is measured from the original press.
                start = Input.mousePosition.y;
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
