/*
 * Sets up the finish area. createTrigger places two copies of the trigger prefab under
 * endTransform: an end trigger at its position and a stop-motor trigger 4 units further along z.
 * Both are wired to controler.ct_game. setRightPosition drops an object onto the ground below it,
 * and reset removes the finish area.
 */
using UnityEngine;

public class CT_End : MonoBehaviour {

    public Transform endTransform;
    public EndTrigger endTrigger;

    /// <summary>
    /// 发射装置
    /// </summary>
    public GameObject[] lanuchSideBase = new GameObject[10];
    public GameObject[] lanuchSide = new GameObject[10];
    public GameObject[] smallLanucher = new GameObject[8];

    public int smallLanucherIndex = 0;

    public Controler controler;
    public GameObject smallLanuchBase;
    public GameObject line;
    public GameObject door;
    public GameObject lineClone;
    public GameObject doorClone;

    public void createTrigger(GameObject trigger)
    {
        GameObject boxTriggerObj = GameObject.Instantiate(trigger) as GameObject;
        boxTriggerObj.name = this.gameObject.name + "_trigger";
        boxTriggerObj.transform.parent = endTransform.transform;
        endTrigger = boxTriggerObj.AddComponent<EndTrigger>();
        endTrigger.createTrigger(endTransform.position);
        endTrigger.ct_game = controler.ct_game;

        GameObject boxTriggerObj1 = GameObject.Instantiate(trigger) as GameObject;
        boxTriggerObj1.name = this.gameObject.name + "_trigger_motorStop";
        boxTriggerObj1.transform.parent = endTransform.transform;
        stopMotorTrigger = null;
        stopMotorTrigger = boxTriggerObj1.AddComponent<StopMotorTrigger>();
        // The 4 unit z offset puts the stop trigger past the finish point.
        stopMotorTrigger.createTrigger(endTransform.position + new Vector3(0,0,4));
        stopMotorTrigger.ct_game = controler.ct_game;

    }

    public StopMotorTrigger stopMotorTrigger;
    public int frame;

    public RaycastHit tmpInfo;

    public void loadLanuch()
    {
    }

    public void setRightPosition(GameObject obj)
    {
        Vector3 pos = obj.transform.position;
        // Casts down from 10 units above over 100 units against layer mask 1, which is the Default
        // layer only. Ground from 10 above to 90 below is found; on a miss the object keeps its
        // position.
        if (Physics.Raycast(pos + new Vector3(0, 10, 0), Vector3.down, out tmpInfo, 100, 1))
        {
            pos = tmpInfo.point;
        }
        obj.transform.position = pos;
    }

    void Update()
    {

    }

    public void reset()
    {
        smallLanucherIndex = 0;
        // Destroy takes effect at the end of the frame and also removes the child triggers
        // parented here.
        GameObject.Destroy(endTransform.gameObject);
    }
}
