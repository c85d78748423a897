using UnityEngine;

public partial class MotorDirtParticle : BaseParticle {

	public override void start(){
		if(DebugGame.isParticleSystemHave){
			if(myParticleSystem == null){
				myParticleSystem = particle.GetComponent<ParticleSystem>();
			}
			if(GameData.isSmallScreen){
				// Small screens emit 8 particles per second to cut particle cost.
				myParticleSystem.emissionRate = 8;
			}
			isStart = true;
			gameObject.active = true;
			// Sits 0.25 below the start transform, and its X angle is the negative of the bike's
			// pitch.
			gameObject.transform.position = startTransform.position - new Vector3(0, 0.25f, 0);
		   gameObject.transform.eulerAngles = new Vector3(-ct_particle.controler.ct_motor.myMotor.motorRigidbody.transform.eulerAngles.x,180,gameObject.transform.eulerAngles.z);
		   // The spray direction flips with the sign of the bike's Z velocity.
		   if(ct_particle.controler.ct_motor.myMotor.motorRigidbody.velocity.z >=0 ){
		       myParticleSystem.startSpeed = 3;
		    }else{
				myParticleSystem.startSpeed = -3;
			}
		    if(!myParticleSystem.isPlaying){
			   myParticleSystem.Play();
		    }
		}
		
	}
	
	public override void end(){
		isStart = false;
		gameObject.active = false;
	}
}
