using UnityEngine;

public partial class NitroTrigger : BaseTrigger
{
    public Transform checkPointTransform;


    /// <summary>
    /// Uses Stay rather than Enter, so a motor already inside when the game starts still fires it.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (GameData.isStart)
        {
            if (isUse && !GameData.isFail)
            {
                if (collider.gameObject.layer == LayerMask.NameToLayer("motor"))
                {
                    trigger();
                }
            }
        }
    }


    public override void trigger()
    {
        ct_game.controler.teachUI.NitroStart();
        destoryTrigger();
    }


}
