/*
 * Moves a platform by playing an Animation clip chosen by dir when the motor touches it. A shared
 * count of running lifts in GameData.liftCount lets the lift sound stop only when the last one
 * ends. createLiftTrigger must run first: it stores the controller, builds clips for dir 2 and 3,
 * and caches the Animation component that liftStart and Update rely on. Update ends a lift when
 * its clip finishes, or when the motor gets more than 10 units away in z.
 */
using UnityEngine;

public class Lift : MonoBehaviour {
	private const string LIFT_UP ="liftUp";
	private const string LIFT_DOWN ="liftDown";
	private const string LIFT_VER ="liftVer";
	private const string LIFT_HER ="liftUpRight";
	
	public Wheel frontWheel;
	public Controler controler;
	public Animation liftAnimation;
	public int dir;
	public bool isStart;
	private float time=4;
	private float length=10;
	public void createLiftTrigger(Controler controler,int dir,string name)
	{
		this.controler=controler;
		this.dir=dir;
		if(dir==2)
		{
			// The name carries the travel length as its second separator-delimited field. Since
			// time starts at 4, a length of 20 gives an 8-second clip that moves localPosition.z
			// by 20 while x and y stay fixed.
			string[] fields= name.Split(GlobalDefine.Seperator_Para_Array);
			length = Func.parseStr(fields[1]);
			time=length/10*time;
			this.gameObject.AddComponent("Animation");
			AnimationClip liftVer= new AnimationClip();
			liftVer.name="liftVer";
			liftVer.SetCurve("",typeof(Transform),"localPosition.x",Func.getCurve(time,this.transform.localPosition.x,this.transform.localPosition.x,1));
			liftVer.SetCurve("",typeof(Transform),"localPosition.y",Func.getCurve(time,this.transform.localPosition.y,this.transform.localPosition.y,1));
			liftVer.SetCurve("",typeof(Transform),"localPosition.z",Func.getCurve(time,this.transform.localPosition.z,this.transform.localPosition.z+length,1));
			this.animation.AddClip(liftVer,"liftVer");
		}
		else if(dir==3)
		{
			string[] fields = name.Split(GlobalDefine.Seperator_Para_Array);
			length = Func.parseStr(fields[1]);
			// Abs keeps the duration positive for a negative length, which moves the lift down
			// along y instead of up.
			time=Mathf.Abs(length)/10*time;
			this.gameObject.AddComponent("Animation");
			AnimationClip liftVer= new AnimationClip();
			liftVer.name="liftUpRight";
			liftVer.SetCurve("",typeof(Transform),"localPosition.x",Func.getCurve(time,this.transform.localPosition.x,this.transform.localPosition.x,1));
			liftVer.SetCurve("",typeof(Transform),"localPosition.y",Func.getCurve(time,this.transform.localPosition.y,this.transform.localPosition.y+length,1));
			liftVer.SetCurve("",typeof(Transform),"localPosition.z",Func.getCurve(time,this.transform.localPosition.z,this.transform.localPosition.z,1));
			this.animation.AddClip(liftVer,"liftUpRight");		
		}
		
		// For dir 0 and 1 no clip is built here, so liftUp and liftDown must already be on this
		// object's Animation component.
		liftAnimation=(Animation)this.GetComponent("Animation");

	}
	public void liftStart()
	{	
		// Calls while the clip is playing are ignored, so OnCollisionStay firing every frame does
		// not restart it. The front wheel must also be at or past the lift's z position.
		if(!liftAnimation.isPlaying)
		{
			if(this.frontWheel.transform.position.z>=this.transform.position.z)
			{
				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
				GameData.liftCount++;
				isStart=true;
				liftAnimation.wrapMode=WrapMode.Once;
				if(dir==0){
					liftAnimation.Play(LIFT_UP);
				}else if(dir==1){
					liftAnimation.Play(LIFT_DOWN);
				}else if(dir==2){
					liftAnimation.Play(LIFT_VER);
				}else if(dir==3){
					liftAnimation.Play(LIFT_HER);
				}
			}	
		}

	}
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.layer==LayerMask.NameToLayer("motor"))
		{ 	
			liftStart();
		}
	}
	void OnCollisionStay(Collision collision){
		if(collision.gameObject.layer==LayerMask.NameToLayer("motor")){
			liftStart();
		}
	}
	
	
	// Update is called once per frame
	void Update () {
		if(GameData.isOver || GameData.isFail){
			controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
			if(liftAnimation.isPlaying)
			liftAnimation.Stop();
		}
		if(this.frontWheel==null)
		frontWheel = controler.ct_motor.myMotor.frontWheel;
		if(this.isStart)
		{		
			if(!GameData.isFail)
			{
				if(Mathf.Abs(this.gameObject.transform.position.z-controler.ct_motor.myMotor.motorRigidbody.transform.position.z)>10){
					isStart=false;
					// Each ending decrements the shared count; with two lifts running, ending one
					// leaves 1 and the sound keeps playing.
					GameData.liftCount--;
					if(GameData.liftCount==0)
					{
						controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
					}
				}
			}
			// Skipped when the distance check above has already ended this lift in this frame.
			if(this.isStart && !liftAnimation.isPlaying){
				isStart=false;
				GameData.liftCount--;
				if(GameData.liftCount==0)
				{
					controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_LIFT);
				}
			}
		}
	}
}
