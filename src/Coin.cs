/*
 * A collectible coin. When a collider on the motor or biker layer enters its trigger during a live
 * run, it counts the coin, marks its slot in GamingStorageData.pickUpCoin and plays the pickup
 * sound. A later unpaused Update swaps the gold for the particle effect, sets isDie to stop
 * further updates and tells the game UI. If the run fails between those two steps, the gold is
 * only hidden.
 */
using UnityEngine;
using System.Collections.Generic;

public class Coin : MonoBehaviour
{
	public Controler controler;
	
	public GameObject gold;
	
	public GameObject goldwaimian;
	
	public ParticleSystem particle;
	
	public int index;
	
	public GUITexture coin;
	
	public Camera mainCamera;
	
	public Vector3 nowScale;
	
	public Vector3 nowPostion;
	
	public float startTime;
	
	public bool isReach;
	
	public bool isDie;
	
	/// <summary>
	/// Expects index to be valid for a non-empty list; an empty list counts as not picked up.
	/// </summary>
	public bool checkIsPickUp(List<bool> list)
	{
		if(list.Count  == 0)
		{
			return false;	
		}
		return list[index];
	}
	
	void Start()
	{
		particle.gameObject.active = false;
	}
	
	public void coinStart()
	{
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(!GameData.isOver && 
			!GameData.isFail && !isReach && !isDie)
		{
			if(other.gameObject.layer == LayerMask.NameToLayer("motor") || other.gameObject.layer == LayerMask.NameToLayer("biker"))
			{
				GamingStorageData.getCoinCount ++;
				isReach = true;
				
				nowPostion = gold.gameObject.transform.position;
				nowScale = gold.gameObject.transform.localScale;
				startTime = Time.time;
				GamingStorageData.pickUpCoin[index] = true;
				controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_PICKUP);
			}
		}
	}
	
	public float getCurveData(float[] curve, float time)
	{
		// Maps seconds to a sample at 60 per second, clamped to 0..59: 0.5 s reads sample 30 and 2
		// s reads sample 59.
		int index = (int)(time * 60);
		if(index < 0)
		{
			index = 0;	
		}
		if(index > 59)
		{
			index = 59;
		}
		return curve[index];
	}
	
	public void pickUpCoin()
	{
		particle.gameObject.active = true;
		gold.gameObject.active = false;
		isDie = true;
		goldwaimian.gameObject.SetActive(false);
	}
	
	new void Update()
	{
		if(!isDie)
		{
			if(GameData.isFail)
			{
				if(isReach)
				{
					gold.active = false;
					goldwaimian.gameObject.SetActive(false);
				}
			}
			else
			{
				if(controler.ct_pause.myState != CT_Pause.STATE.pause)
				{
					if(mainCamera == null)
					{
						mainCamera = controler.followMotor.camera;
					}
					
					if(Mathf.Abs(controler.ct_motor.myMotor.motorRigidbody.transform.position.z -
						gold.transform.position.z) < 30 && !isReach)
					{
						coinStart();
					}
							
					if(isReach && Time.time - startTime > 0)
					{
						pickUpCoin();
						
						controler.gameUIController.pickUpCoin(index, true);
					}
				}
			}
		}
	}
}
