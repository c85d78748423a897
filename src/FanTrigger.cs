/*
 * Tracks whether a "motor"-layer collider is inside this trigger, flags the owning Fan's isInFans
 * to match, and calls fan.addForce on every physics step while contact lasts.
 */
using UnityEngine;

public class FanTrigger : BaseTrigger {
    #region 变量
    public Fan fan;
    bool isContact;
    #endregion

    #region 函数
    void FixedUpdate()
    {
        if (isContact)
        {
            fan.addForce();
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.layer == LayerMask.NameToLayer("motor"))
        {
            isContact = true;
            fan.isInFans = true;
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.layer == LayerMask.NameToLayer("motor"))
        {
            isContact = false;
            fan.isInFans = false;
        }
    }

    void OnTriggerStay(Collider collider)
    {
        if (collider.gameObject.layer == LayerMask.NameToLayer("motor"))
        {
            // Stay sets contact again on each physics step, so one motor-layer collider exiting
            // doesn't end the push while another remains inside.
            isContact = true;
            fan.isInFans = true;
        }
    }

    public override void trigger()
    {

    }
    #endregion
}
