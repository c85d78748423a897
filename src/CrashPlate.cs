/*
 * A breakable plate: contact from an object on the "motor" or "moveObj" layer records the time,
 * and Update, 0.3 seconds later, plays a crash sound through controler, deactivates the plate and
 * starts two non-looping particle effects created in Start. Update also checks isOk, so the break
 * runs at most once.
 */
using UnityEngine;

public class CrashPlate : MonoBehaviour {

	public Controler controler;
	public Motor myMotor;
	public bool isOk;
	
	public bool isTrigger;
	public float triggerStartTime;
	public ParticleSystem particle;
	public ParticleSystem particleYancheng;
	
	
	private void OnCollisionEnter(Collision collision) {
		if (!isTrigger) {
			// LayerMask.NameToLayer returns -1 for a layer name that does not exist, so such a
			// name never matches.
			if(collision.gameObject.layer == LayerMask.NameToLayer("motor") || collision.gameObject.layer == LayerMask.NameToLayer("moveObj")) {
				isTrigger = true;
				triggerStartTime = Time.time;
				
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		// Both effects are instantiated under the plate at its position and kept inactive until
		// the break. If a resource path is missing, Load returns null and Instantiate fails.
		GameObject temp = Resources.Load("Scene/Particle/muban") as GameObject;
		temp = Instantiate(temp) as GameObject;
		temp.transform.parent = transform;
		temp.transform.position = transform.position;
		particle = temp.GetComponent<ParticleSystem>();
		particle.gameObject.active = false;
			
		temp = Resources.Load("Scene/Particle/yanwu") as GameObject;
		temp = Instantiate(temp) as GameObject;
		temp.transform.parent = transform;
		temp.transform.position = transform.position;
		particleYancheng = temp.GetComponent<ParticleSystem>();
		particleYancheng.gameObject.active = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		// The break waits more than 0.3 seconds after the first qualifying contact. Later contacts
		// do not reset the timer, because isTrigger is already set.
		if (isTrigger && Time.time - triggerStartTime > 0.3f && !isOk) {
			controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_CRASH_PLATE);
			isOk = true;
			this.gameObject.active = false;
			particle.gameObject.active = true;
			particle.loop = false;
			particle.Play();
			particleYancheng.gameObject.active = true;
			particleYancheng.loop = false;
			particleYancheng.Play();
			
		}		
	}
}
