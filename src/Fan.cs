/*
 * Implements a fan obstacle. createFan reads force, length, width and angle from the object's
 * name, builds a rotated trigger volume and wind particles, and groups the fan and trigger under a
 * new parent. The attached FanTrigger calls addForce on every physics step while the motorbike is
 * inside, pushing it along the fan's axis with a force that falls off with distance. Update spins
 * the fan while the motor is near and shares GameData.fanCount with the other fans, so the fan
 * sound stops only when no fan is in range.
 */
using UnityEngine;

public class Fan : MonoBehaviour {

	//力的大小
	public float force = 40;
	
	//长
	public float length = 12;
	
	//高
	public float width = 4;
	
	//角度
	public float angle;
	
 	//角度变换的正弦和余弦值
	public float angleSin = 0;
	public float angleCos = 0;
	
	//检查是否初始化完毕
	public bool isStart = true;
	
	public CT_Motor ct_motor;
	
	public bool isInFans;
	
	//摩托车受到力的作用
	public void addForce(){
		if(!GameData.isOver && !GameData.isFail){
			// Distance along the fan's axis: the motor's z offset divided by sin(angle), or the
			// vertical offset when |sin| ≤ 0.05 (a near-vertical axis), taken as absolute.
			float length = -transform.position.z + ct_motor.myMotor.motorRigidbody.transform.position.z;
			if(Mathf.Abs(angleSin) >0.05f){
			 	length /= angleSin; 	
			}else{
				length = ct_motor.myMotor.motorRigidbody.transform.position.y - transform.position.y;
			}
			
			length = Mathf.Abs(length);
			
			// The push drops by one unit per unit of distance, clamped to [0, force]; for example,
			// force 48 (the 40 default after ×1.2) at distance 10 gives 38.
			float forceLength = force - length * 1f;
			if(forceLength < 0){
				forceLength = 0;
			}
			if(forceLength >= force){
				forceLength = force;
			}
			
			// The direction (0, cos, sin) lies in the y–z plane; the default angle 270 gives about
			// (0, 0, −1).
			ct_motor.myMotor.motorRigidbody.AddForce(new Vector3(0, angleCos, angleSin) * forceLength);		
		}
	}
	
	//产生风扇
	public void createFan(GameObject trigger,string name, GameObject parent){
		// Name parts 1–4 hold force, length, width and angle. A name without separators takes all
		// defaults, while any other name needs at least five parts, and a -1 from Func.parseStr
		// falls back to that value's default.
		string[] parts = name.Split(GlobalDefine.Seperator_Para_Array);
		
		if (parts.Length == 1)
		{
			width = 4;
            length = 12;
			force = 40;
			angle = 270;
		}
		else
		{
       
			force = Func.parseStr(parts[1]);
			if (force == -1)
			{
				force = 40;
			}
			
			length = Func.parseStr(parts[2]);
			if (length == -1)
			{
				length = 12;
			}

			width = Func.parseStr(parts[3]);
			if (width == -1)
			{
				width = 4;
			}

			angle = Func.parseStr(parts[4]);
			if (angle == -1)
			{
				angle = 270;
			}
		
		}
		
		//增量
		force *= 1.2f;

        // 0.01745329 is π/180, which converts degrees to radians.
        angleSin = Mathf.Sin(angle*0.01745329f);
        angleCos = Mathf.Cos(angle*0.01745329f);
		
		GameObject triggerObj = Instantiate(trigger) as GameObject;  
		triggerObj.name = gameObject.name + "_trigger";
        // The trigger is scaled width × length × width, rotated about x by angle, and centred half
        // a length from the fan along its direction.
        triggerObj.transform.localScale = new Vector3(width, length, width);
        triggerObj.transform.localEulerAngles = new Vector3(angle, 0, 0);

        Transform tran = triggerObj.transform;
        tran.position = new Vector3(transform.position.x, 
            transform.position.y + length / 2 * Mathf.Cos(angle * 0.01745329f), 
            transform.position.z + length / 2 * Mathf.Sin(angle * 0.01745329f));
		

        // The new parent takes the fan's old parent, and both the fan and the trigger become its
        // children.
        GameObject fanParent = new GameObject(gameObject.name);
        fanParent.transform.parent = transform.parent;
        transform.parent = fanParent.transform;
        triggerObj.transform.parent = fanParent.transform;

        triggerObj.AddComponent<FanTrigger>().fan = this;

        //将风特效加入到风扇触发器

        particle = Instantiate(Resources.Load("Scene/Particle/feng") as GameObject) as GameObject;
        particle.transform.position = transform.position;
        particle.transform.eulerAngles = new Vector3(angle - 90, particle.transform.eulerAngles.y, particle.transform.eulerAngles.z);
        ParticleSystem sys = particle.GetComponent<ParticleSystem>();
        sys.startSpeed = 13;
        // Lifetime length / 13 × 0.9 at speed 13 makes the particles travel 90% of the trigger
        // length; for example, length 12 gives about 0.83 s and 10.8 units.
        sys.startLifetime = length / 13  * 0.9f ;
        particle.transform.parent = triggerObj.transform;
	}
	
	public GameObject particle;
	public ParticleSystem sys;
	
	public bool isAudio = false;
	
	
	void Update () {
		if(GameData.isOver || GameData.isFail){
			// The particle system is stopped once and cached in sys; the fan sound is stopped
			// every frame after game over or fail.
			if(sys == null){
				sys = particle.GetComponent<ParticleSystem>();
				sys.Stop();
			}
			
			ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_FAN);
			
		}else{
			if(ct_motor != null){
			
				if(ct_motor.myMotor.motorRigidbody.transform.position.z + 20 > transform.position.z){
					if(ct_motor.myMotor.motorRigidbody.transform.position.z - 20 < transform.position.z){
						// Spins at 900 × force / 40 degrees per second while the motor's z is
						// within 20 units either side; for example, force 48 gives 1080°/s.
						transform.Rotate(Vector3.forward, Time.deltaTime * 900 *force / 40);                       
						
						// isAudio counts each fan into GameData.fanCount once on entering range
						// and out once on leaving, so the shared sound stops only when the count
						// returns to 0.
						if(isAudio == false){
                            
							ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_FAN);
							GameData.fanCount++;
							isAudio = true;
						}
					}else{
						if(isAudio == true){
							GameData.fanCount--;
							if(GameData.fanCount == 0){
								ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_FAN);
							}
						}
						
						isAudio = false;
					}
				}else{
					if(isAudio == true){
						GameData.fanCount--;
						if(GameData.fanCount == 0){
							ct_motor.motorBiker.controler.myAudio.stopSound(Audio.STATE_AUDIO_NAME.UI_FAN);
						}
					}
					
					isAudio = false;
				}
				
			}
		}
		
	}
}
