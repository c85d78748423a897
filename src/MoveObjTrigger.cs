using UnityEngine;

public partial class MoveObjTrigger : BaseTrigger
{
    public MoveObj moveObj;


    void OnTriggerEnter(Collider collider)
    {
        if (isUse)
        {
            if (collider.gameObject.layer == LayerMask.NameToLayer("motor"))
            {
                trigger();
            }
        }
    }

    /// <summary>
    /// Releases the object with upward speed moveObj.speed, 1 by default. destoryTrigger is called
    /// even if the object was already falling.
    /// </summary>
    public override void trigger()
    {
        if (moveObj.rigidbody.isKinematic)
        {
            moveObj.rigidbody.useGravity = true;
            moveObj.rigidbody.isKinematic = false;
            moveObj.rigidbody.velocity = new Vector3(0, moveObj.speed, 0);
        }
        destoryTrigger();
    }



}
