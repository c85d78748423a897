/*
 * When a biker or motor collider enters the sea, this flags GameData.isInSea and has the
 * controller break the biker apart, once per entry.
 */
using UnityEngine;

public class SeaTrigger:MonoBehaviour
{
    public Controler controler;
    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.layer == LayerMask.NameToLayer("biker") || collider.gameObject.layer == LayerMask.NameToLayer("motor"))
        {
            GameData.isInSea = true;
            controler.ct_biker.motorBiker.breakUp();

        }
    }
}
