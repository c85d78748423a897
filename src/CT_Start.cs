/*
 * Sets up the start light: load takes the last child of startObj, adds a StartLight to it, links
 * that child's children named xia and shang as its down and up objects, initialises it and hands
 * it to ct_getReady; reset destroys startTransform's object.
 */
using UnityEngine;

public class CT_Start : MonoBehaviour {
	public Transform startTransform;
	public GameObject line;
	public GameObject lineClone;
	public RaycastHit tmpInfo;
	public int frame;

	public void load(Controler controler,GameObject startObj){
		GameObject baseObj = null;
		foreach(Transform each in startObj.GetComponentInChildren<Transform>()){
			baseObj = each.gameObject;
		}
		StartLight startLight = baseObj.AddComponent<StartLight>();
		startLight.controler = controler;
		foreach(Transform each in baseObj.GetComponentInChildren<Transform>()){
			if(each.name.Equals("xia")){
				startLight.downObj = each.gameObject;
			}
			if(each.name.Equals("shang")){
				startLight.upObj = each.gameObject;
			}
		}
		startLight.init();
		controler.ct_getReady.startLight = startLight;
	}

	public void reset(){
		Destroy(startTransform.gameObject);
	}
}
