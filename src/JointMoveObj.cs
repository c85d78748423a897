/*
 * Makes an object into a board hinged about its X axis. createJoint reads settings from a
 * '|'-separated name, gives this object a kinematic Rigidbody, and adds a second body on a new
 * sibling that is joined to it. An index 0 board is handed to physics on its first hit, while an
 * index 1 board swings back and forth in Update once the biker is near.
 */
using UnityEngine;

public class JointMoveObj : MonoBehaviour
{
	Rigidbody rigidBodyBanzi;
	Rigidbody rigidBodyDingdian;
	public int index;
	public bool isContact;
	public float mass;
	public float anthorMass;
	public float limitAngular;
	public float rotateAngle;
	private bool checkDir=true;
	private int dir=1;
	public Biker myBiker;
	
	
	public void canCheckDir()
	{
		checkDir=true;
	}
	/// <summary>
	/// Name parts after the first give the mass, the sibling's mass and the angle limit. A value of
	/// -1 in either mass falls back to 10 or 5, and a missing or -1 limit leaves the rotation free.
	/// </summary>
	public void createJoint(string name,int index)
	{
		gameObject.layer=LayerMask.NameToLayer("rotatePlate");
		this.index=index;
		this.mass=10;
		this.anthorMass=5;
		this.limitAngular=-1;
		string[] tempName=name.Split(GlobalDefine.Seperator_Para_Array);
		if(tempName.Length>1)
		{
			if(tempName.Length>1)
			{
				this.mass=Func.parseStr(tempName[1]);
				if(this.mass==-1)
				{
					this.mass=10;	
				}
			}
			if(tempName.Length>2)
			{
				
				this.anthorMass=Func.parseStr(tempName[2]);
				if(this.anthorMass==-1)
				{
					this.anthorMass=5;	
				}
			}
			if(tempName.Length>3)
			{
				this.limitAngular=Func.parseStr(tempName[3]);
			}
		}
		rigidBodyBanzi=(Rigidbody)gameObject.AddComponent(typeof(Rigidbody));
		rigidBodyBanzi.mass=this.mass;
		rigidBodyBanzi.useGravity=false;
		rigidBodyBanzi.interpolation=RigidbodyInterpolation.Interpolate;
		rigidBodyBanzi.constraints=RigidbodyConstraints.FreezeAll&
									~RigidbodyConstraints.FreezePositionY&
									~RigidbodyConstraints.FreezePositionZ&
									~RigidbodyConstraints.FreezeRotationX;
		rigidBodyBanzi.isKinematic=true;
		GameObject endGameObject=new GameObject();
		endGameObject.transform.position=transform.position;
		endGameObject.transform.parent=transform.parent;
		
		
		rigidBodyDingdian=(Rigidbody)endGameObject.gameObject.AddComponent(typeof(Rigidbody));
		rigidBodyDingdian.mass=anthorMass;
		rigidBodyDingdian.interpolation=RigidbodyInterpolation.Interpolate;
		rigidBodyDingdian.constraints=RigidbodyConstraints.FreezeAll&
									~RigidbodyConstraints.FreezePositionY&
									~RigidbodyConstraints.FreezePositionZ&
									~RigidbodyConstraints.FreezeRotationX;
		rigidBodyDingdian.isKinematic=true;
		
		
		
		
		ConfigurableJoint configurableJoint=(ConfigurableJoint)endGameObject.gameObject.AddComponent(typeof(ConfigurableJoint));
		if(this.limitAngular==-1)
		{
			configurableJoint.angularXMotion=ConfigurableJointMotion.Free;
		}
		else
		{
			configurableJoint.angularXMotion=ConfigurableJointMotion.Limited;
			SoftJointLimit softJointLimit=new SoftJointLimit();
			// SoftJointLimit is a struct, so each assignment stores its own copy, giving limits of
			// -limitAngular and +limitAngular.
			softJointLimit.limit=-this.limitAngular;
			configurableJoint.lowAngularXLimit=softJointLimit;
			softJointLimit.limit=this.limitAngular;
			configurableJoint.highAngularXLimit=softJointLimit;	
		}
		
		configurableJoint.angularYMotion=ConfigurableJointMotion.Locked;
		configurableJoint.angularZMotion=ConfigurableJointMotion.Locked;
		
		configurableJoint.xMotion=ConfigurableJointMotion.Locked;
		configurableJoint.yMotion=ConfigurableJointMotion.Locked;
		configurableJoint.zMotion=ConfigurableJointMotion.Locked;
		
		configurableJoint.connectedBody=rigidBodyBanzi;
	}
	

	void OnCollisionEnter(Collision collision)
	{
		if(!isContact)
		{
			if(collision.gameObject.layer==LayerMask.NameToLayer(GlobalDefine.MOTOR_LAYER)||
				collision.gameObject.layer==LayerMask.NameToLayer("rotatePlate")||
				collision.gameObject.layer==LayerMask.NameToLayer("moveObj"))
			{
				// Only index 0 reacts; turning off isKinematic hands the board to physics, and
				// isContact makes this happen once.
				if(index==0)
				{
					isContact=true;
					rigidBodyBanzi.isKinematic=false;
				}
			}
		}
	}
	
	void Update()
	{
		if(index==1)
		{
			// Runs while the board is less than 40 units ahead of the biker's root along Z, which
			// includes any position behind it.
			if(gameObject.transform.position.z-myBiker.root.position.z<40)
			{
				float tempAngle=rigidBodyBanzi.transform.eulerAngles.x;
				float tempRotateAngle=0.12f;
				if(limitAngular>20f)
				{
					// The per-frame step is 0.12 degrees, scaled up for limits above 20, so a 40
					// degree limit gives 0.24. The step shrinks as the tilt grows: at 20 degrees
					// of a 40 limit it is 0.24-20/40*0.24 = 0.12, and it never goes below 0.1.
					tempRotateAngle=limitAngular/20f*tempRotateAngle;	
				}
				// Euler angles above 270 are a tilt the other way, so 350 counts as 10 degrees.
				if(tempAngle>270f)
				{
					rotateAngle=tempRotateAngle-(360f-tempAngle)/limitAngular*tempRotateAngle;	
				}
				else if(tempAngle>0f)
				{
					rotateAngle=tempRotateAngle-tempAngle/limitAngular*tempRotateAngle;
				}
				if(rotateAngle<=0.1f)
				{
					rotateAngle=0.1f;	
				}
				rotateAngle=rotateAngle*dir;
				// Past the limit in either direction the swing reverses, and checkDir blocks
				// another reversal for 0.5 seconds so the board can first come back inside the
				// range.
				if(tempAngle>limitAngular&&tempAngle<360f-limitAngular&&checkDir)
				{
					checkDir=false;
					dir=dir*(-1);
					rotateAngle=-rotateAngle;
					Invoke("canCheckDir",0.5f);	
				}
				rigidBodyBanzi.transform.Rotate(Vector3.right,rotateAngle);
			}
		}
	}
}
