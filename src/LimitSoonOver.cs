using UnityEngine;

public class LimitSoonOver : MonoBehaviour {
	public Material material;
	public float startTime;
	// Use this for initialization
	
	void Start () {
		material = this.guiText.material;
		startTime=Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Fractional part of elapsed seconds: white in [0,0.25) and (0.5,0.75), red otherwise,
		// giving two red-white blinks per second.
		float fa= Time.time-startTime;
		fa-=(int)fa;
		if(fa<0.25f || fa<0.75f && fa>0.5f){
			material.color=Color.white;	
		}else{
			material.color=Color.red;
		}
	}
}
