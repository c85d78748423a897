using UnityEngine;

public partial class Motor_Biker : MonoBehaviour {
	public GameObject[] connectObj = new GameObject[4];
	
	public Controler controler;
	
	public bool isExplosion = false;
	public Vector3 explosionBikerVel;
	public Vector3 explosionMotorVel;
	public float explosionStartTime ;
	public int explosionIndex ;  
	
	//坠毁
	public void breakUp(){
		if(!GameData.isFail){
			GameData.isFail = true;
			controler.myAudio.fail();
			// In the tutorial, counting stops at myMotor.retryCount - 1: with 5, retryCount rises
			// to 4 at most.
			if(!GameData.isTeach || GamingStorageData.retryCount <= controler.ct_motor.myMotor.retryCount -2){
				
				GamingStorageData.retryCount ++;
			}
			
			controler.ct_bikerAnimation.over();
			controler.ct_motor.over();
			controler.ct_game.scene.over();
            controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_PERSON_DIE);
            // Torque scales with total mass, so the tumble looks alike for any bike weight.
            controler.ct_motor.myMotor.motorRigidbody.AddTorque(0,0,10f*controler.ct_motor.myMotor.motorAllMass);
            // Without an explosion, motor-biker collisions come back after 1.2 s through phyReset.
            // reset cancels that pending call.
            if (!isExplosion)
            {//?是否是爆炸
                Invoke("phyReset", 1.2f);
            }
            // The death UI and sounds appear only while the level isn't over.
            if (!GameData.isOver)
            {//正常运行游戏时，坠毁

			    controler.gameUIController.grayDisplay();
				controler.gameUIController.dieAddDisplay();
                controler.dieClickUI.dieStartUI();
		        controler.ct_audio.playSound(STATE_AUDIO_NAME.FAIL_ENVIRONMENT);
                controler.ct_audio.playSound(STATE_AUDIO_NAME.BOY_HIT);
				controler.followMotor.die();
				
			}
		}
	}
	
	//爆炸
	public void explosion(int isBiker){
		if(!isExplosion){
			isExplosion = true;
			explosionStartTime = Time.time;
			// The index must be chosen before breakUp sets isFail. Already failed: 0 moves the
			// motor, 1 the biker. Not failed: 2 moves both, and Update moves neither for 3.
			if(GameData.isFail ){
				if(isBiker == 0 ){
				   explosionIndex = 0;	
				}else{
					explosionIndex = 1;
				}
			}else{
				if(isBiker == 3){
					explosionIndex = 3;
				}else{
				   explosionIndex = 2;
				}
			}
			breakUp();
			// Range(0,4) returns 0 to 3, and 3 falls to the default case.
			int randomNum = Random.Range(0,4);
			switch(randomNum){
			case 1:	
                explosionBikerVel = new Vector3(0 , Random.Range(6f,8f),Random.Range(-3f,-4f));
				explosionMotorVel = new Vector3(0,Random.Range(2f,4f),Random.Range(4f,6f));
				break;
			case 2:
				explosionBikerVel = new Vector3(0 , Random.Range(8f,10f),-1f);
                explosionMotorVel = new Vector3(0, Random.Range(1f, 2f), Random.Range(4f, 6f));
				break;
			case 0:
				explosionBikerVel = new Vector3(0,Random.Range(6f,8f),6f);
				explosionMotorVel = new Vector3(Random.Range(1,2),Random.Range(1f,2f),Random.Range(1f,2f));
				break;
			default:
				explosionBikerVel = new Vector3(0,Random.Range(8f,10f),2f);
				explosionMotorVel = new Vector3(Random.Range(1,2),Random.Range(0f,1f),Random.Range(1f,2f));
				break;
			}
		}
	}
	
	public void reset(){
		
		isExplosion = false;
		phyInit();
		// Cancels a pending phyReset so it cannot change the collision settings phyInit just
		// restored.
		CancelInvoke();
		
	}
	
	
	public void create(){
		
		phyInit();
		
		//坐标设定
		controler.ct_motor.motorParent.transform.position = GamingStorageData.checkPointStartPosition;
	}
	
	
	/// <summary>
	/// The motor layer ignores the biker and itself. The biker hits Default but not other biker
	/// parts.
	/// </summary>
	public void phyInit(){
		//完全忽略自身等碰撞
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"),LayerMask.NameToLayer("biker"),true);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"),LayerMask.NameToLayer("motor"),true);
		
		//摩托和地面
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Default"),LayerMask.NameToLayer("biker"),false);
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("biker"),LayerMask.NameToLayer("biker"),true);
	}
	
	/// <summary>
	/// Turns motor-biker collisions back on after a crash.
	/// </summary>
	public void phyReset(){
		
		Physics.IgnoreLayerCollision(LayerMask.NameToLayer("motor"),LayerMask.NameToLayer("biker"),false);
		
		
	}

    void Update()
    {
        // R reloads the scene, and E clears stored progress first. GetKey fires on every frame the
        // key is held.
        if (Input.GetKey(KeyCode.R))
        {
            GameData.isRestartScene = 1;
	    	controler.loadingUI.displyLoading(2);
        }

        if (Input.GetKey(KeyCode.E))
        {
            GamingStorageData.reset();
            GameData.isRestartScene = 1;
	    	controler.loadingUI.displyLoading(2);
        }

        if (isExplosion)
        {
            // For 0.4 s after an explosion the chosen velocities are reapplied each frame,
            // overriding physics.
            if (Time.time - explosionStartTime < 0.4f)
            {
                if (explosionIndex == 2)
                {
                    controler.ct_biker.myBiker.root.rigidbody.velocity = explosionBikerVel;
                    controler.ct_motor.myMotor.motorAllRigidbody.velocity = explosionMotorVel;
                }
                else if (explosionIndex == 1)
                {
                    controler.ct_biker.myBiker.root.rigidbody.velocity = explosionBikerVel;
                }
                else if (explosionIndex == 0)
                {
                    controler.ct_motor.myMotor.motorAllRigidbody.velocity = explosionMotorVel;
                }
            }
            else
            {
                isExplosion = false;
            }
        }
    }
}
