/*
 * Builds the triggers placed under checkpoint and event transforms, and keeps the checkpoint
 * transforms ordered along the track. createTrigger attaches a traffic-light component to the
 * display object, then adds a checkpoint trigger with the given min and max. The brake, handle,
 * nitro and tilt helpers repeat the trigger part with a fixed range of -100 to 100 and fixed
 * names. Each trigger is a fresh copy of the prefab, parented under its transform and given
 * controler.ct_game. sortCheckPoint orders the list by world z, and compareCheckPoint reports a
 * transform's place in that order.
 */
using System;
using System.Linq;
using UnityEngine;

public class CT_CheckPoint : MonoBehaviour {

    public System.Collections.ArrayList checkPointList = new System.Collections.ArrayList();
    public CheckPointTrigger checkPointTrigger;
    public BrakeTrigger brakeTrigger;
    public NitroTrigger nirtoTrigger;
    public TitlTrigger titlTrigger;
    public HandleTrigger handleTrigger;
    public Controler controler;
    public GameObject directiveObj;

    public void createTrigger(GameObject displayObj, GameObject trigger, Transform checkPointTransform, Vector3 checkPointDiff, float min, float max)
    {
        // Each call overwrites the stored references, so the fields hold only the most recent
        // checkpoint's light and trigger.
        directiveObj = displayObj;
        directiveObj.transform.parent = checkPointTransform;
        TrafficLght trafficLght = directiveObj.AddComponent<TrafficLght>();
        // GetComponentInChildren returns the object's own Transform, and iterating a Transform
        // visits only its direct children. A "xia" or "shang" child nested deeper is therefore not
        // found.
        foreach (Transform tmpTransform in directiveObj.GetComponentInChildren<Transform>())
        {
            if(tmpTransform.name.Equals("xia") )
            {
                trafficLght.downObj = tmpTransform.gameObject;
            }
            if (tmpTransform.name.Equals("shang"))
            {
                trafficLght.upObj = tmpTransform.gameObject;
            }
        }
        // Runs after both child lookups, so init sees whichever of downObj and upObj were found.
        trafficLght.init() ;

        GameObject boxTriggerObj = GameObject.Instantiate(trigger) as GameObject;
        // The name comes from this controller's object, so every checkpoint trigger shares the
        // same name.
        boxTriggerObj.name = this.gameObject.name + "_trigger";
        boxTriggerObj.transform.parent = checkPointTransform;
        checkPointTrigger = boxTriggerObj.AddComponent<CheckPointTrigger>();
        checkPointTrigger.createTrigger(checkPointTransform.position, min,max);
        checkPointTrigger.ct_game = controler.ct_game;
        checkPointTrigger.checkPointTransform = checkPointTransform;
        checkPointTrigger.displayObj = directiveObj;
    }

    public void createBrakeTrigger(GameObject trigger, Transform brakeTranform)
    {
        GameObject boxTriggerObj = GameObject.Instantiate(trigger) as GameObject;
        boxTriggerObj.name ="brake_trigger";
        boxTriggerObj.transform.parent = brakeTranform;
        brakeTrigger = boxTriggerObj.AddComponent<BrakeTrigger>();
        // The range is fixed at -100 to 100, where checkpoint triggers take the caller's min and
        // max.
        brakeTrigger.createTrigger(brakeTranform.position, -100, 100);
        brakeTrigger.ct_game = controler.ct_game;
        brakeTrigger.checkPointTransform = brakeTranform;
    }
    public void createHandelTrigger(GameObject trigger, Transform brakeTranform)
    {
        GameObject boxTriggerObj = GameObject.Instantiate(trigger) as GameObject;
        boxTriggerObj.name = "handle_trigger";
        boxTriggerObj.transform.parent = brakeTranform;
        handleTrigger = boxTriggerObj.AddComponent<HandleTrigger>();
        handleTrigger.createTrigger(brakeTranform.position, -100, 100);
        handleTrigger.ct_game = controler.ct_game;
        handleTrigger.checkPointTransform = brakeTranform;
    }
    public void createNitroTrigger(GameObject trigger, Transform brakeTranform)
    {
        GameObject boxTriggerObj = GameObject.Instantiate(trigger) as GameObject;
        boxTriggerObj.name = "nitro_trigger";
        boxTriggerObj.transform.parent = brakeTranform;
        nirtoTrigger = boxTriggerObj.AddComponent<NitroTrigger>();
        nirtoTrigger.createTrigger(brakeTranform.position, -100, 100);
        nirtoTrigger.ct_game = controler.ct_game;
        nirtoTrigger.checkPointTransform = brakeTranform;
    }
    public void createTitlTrigger(GameObject trigger, Transform brakeTranform)
    {
        GameObject boxTriggerObj = GameObject.Instantiate(trigger) as GameObject;
        boxTriggerObj.name = "titl_trigger";
        boxTriggerObj.transform.parent = brakeTranform;
        titlTrigger = boxTriggerObj.AddComponent<TitlTrigger>();
        titlTrigger.createTrigger(brakeTranform.position, -100,100);
        titlTrigger.ct_game = controler.ct_game;
        titlTrigger.checkPointTransform = brakeTranform;
    }

    public int compareCheckPoint(Transform checkPointTransform)
    {
        // Returns the position in the sorted list, or -1 when the transform is not listed.
        return checkPointList.IndexOf(checkPointTransform);
    }

    /// <summary>
    /// 通过游戏节点在Z轴位置排序
    /// </summary>
	public void sortCheckPoint()
    {
        if (checkPointList.Count == 0)
        {
            return;
        }
        // ToArray throws InvalidCastException if any entry is not a Transform.
        Transform[] tmpArray = (Transform[])checkPointList.ToArray(typeof(Transform));

        int k = 0, l = 0;
        k = tmpArray.Length - 1;
        // Bubble sort by ascending world z. For example, z values 5, 2 and 8 become 2, 5 and 8.
        // Because equal z values are swapped too, points at the same z do not keep their order. A
        // single entry skips the loops.
        for (; k > 0; k--)
        {
            for (l = 0; l < k; l++)
            {
                if (tmpArray[l].position.z >= tmpArray[l + 1].position.z)
                {
                    Transform tmp = tmpArray[l];
                    tmpArray[l] = tmpArray[l + 1];
                    tmpArray[l + 1] = tmp;
                }
            }
        }



        // The list is rebuilt in sorted order, so earlier indices from compareCheckPoint no longer
        // apply.
        checkPointList.Clear();
        for (k = 0; k < tmpArray.Length; k++)
        {
            checkPointList.Add(tmpArray[k]);
        }
    }

	public void reset()
	{
        // Only the list is emptied; the trigger objects and the fields that point to them stay.
        checkPointList.Clear();
	}
}
