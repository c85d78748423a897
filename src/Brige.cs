/*
 * Turns the child segments of a bridge model into rigidbodies that stay kinematic until a motor's
 * rigidbody comes near along z. buildBrige must run before Update, since Update reads the arrays
 * and the motor it stores. It reads a segment count from a name, gives every child a mesh
 * collider, and gives rigidbodies to children named by index (positive names for the left half,
 * negative for the right). It also sets up a middle body that serves as index 0 of both arrays.
 * While the game is neither failed nor over, Update releases the segments and chains them with
 * joints when the motor is in range, and freezes them again once it has passed.
 */
using UnityEngine;

public class Brige : MonoBehaviour {
	Rigidbody[] leftBrigeRigidbody,rightBrigeRigidbody;
	Rigidbody middleBrigeRigidbody;
	Motor myMotor;
	int length;
	bool isConnect = false;
	public void buildBrige(Motor myMotor,string name){
		this.myMotor = myMotor;
		DestroyImmediate (gameObject.GetComponent<MeshCollider> ());
		// The second part of the split name, if present, sets the segment count; otherwise it is
		// 10, which gives arrays of 6 with children "1".."5" and "-1".."-5".
		string[] nameAndlength = name.Split (GlobalDefine.Seperator_Para_Array);
		length = 10;
		if (nameAndlength.Length > 1) {
			length = (int)Func.parseStr (nameAndlength [1]);
		}
		leftBrigeRigidbody = new Rigidbody[length / 2 + 1];
		rightBrigeRigidbody = new Rigidbody[length / 2 + 1];
		foreach (Transform AllChildren in gameObject.GetComponentsInChildren<Transform>()) {
			AllChildren.gameObject.AddComponent<MeshCollider> ();
			for (int i = 1; i < length / 2 + 1; i++) {
				if (AllChildren.name.Equals (string.Empty + i)) {
					leftBrigeRigidbody [i] = (AllChildren.gameObject.AddComponent<Rigidbody> ());
					leftBrigeRigidbody [i].constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
					leftBrigeRigidbody [i].useGravity = false;
					leftBrigeRigidbody [i].interpolation = RigidbodyInterpolation.Interpolate;
					leftBrigeRigidbody [i].mass =1;
				}
				if (AllChildren.name.Equals ("-" + i)) {
					rightBrigeRigidbody [i] = AllChildren.gameObject.AddComponent<Rigidbody> ();
					rightBrigeRigidbody [i].constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
					rightBrigeRigidbody [i].useGravity = false;
					rightBrigeRigidbody [i].interpolation = RigidbodyInterpolation.Interpolate;
					// Right-side mass falls with distance from the middle: for length 10, i=1
					// gives 4.1 and i=5 gives 0.1, while i=4 (length/2 - 1) is forced to 20.
					rightBrigeRigidbody [i].mass = length / 2 + 0.1f - i;
					if (i == length / 2 - 1) {
						rightBrigeRigidbody [i].mass = 20;
					}
				}
			}
			// An odd length uses the child named "0" as the middle; otherwise a new "middle"
			// object is created once and parented to the bridge.
			if (length % 2 == 1 && AllChildren.name.Equals ("0")) {
				middleBrigeRigidbody = (AllChildren.gameObject.AddComponent<Rigidbody> ());
				middleBrigeRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				middleBrigeRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
				middleBrigeRigidbody.useGravity = false;
				middleBrigeRigidbody.mass = 2f;
			} else if (middleBrigeRigidbody == null) {
				GameObject g = new GameObject ("middle");
				middleBrigeRigidbody = g.gameObject.AddComponent<Rigidbody> ();
				middleBrigeRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
				middleBrigeRigidbody.useGravity = false;
				middleBrigeRigidbody.interpolation = RigidbodyInterpolation.Interpolate;
				middleBrigeRigidbody.mass = 2f;
				g.transform.parent = transform;
			}

		}
		// Index 0 of both arrays is the middle, so the innermost segments of each side are jointed
		// to it.
		leftBrigeRigidbody [0] = rightBrigeRigidbody [0] = middleBrigeRigidbody;
		// The middle is placed halfway between the two innermost segments.
		middleBrigeRigidbody.gameObject.transform.position = (leftBrigeRigidbody [1].transform.position + rightBrigeRigidbody [1].transform.position) / 2;
		for (int i = 0; i < length / 2 + 1; i++) {
			leftBrigeRigidbody [i].isKinematic = true;
			rightBrigeRigidbody [i].isKinematic = true;
		}
	}
	/// <summary>
	/// Adds a joint on myTarget connected to myParent that allows rotation only about X. A limit
	/// between 0 and 100 (exclusive) gives ±limit with damper 100, exactly 0 locks it, and anything
	/// else leaves it free.
	/// </summary>
	public void buildConnect(Rigidbody myTarget,Rigidbody myParent,float limit){
		ConfigurableJoint myJoint = myTarget.gameObject.AddComponent<ConfigurableJoint> ();
		myJoint.angularXMotion = ConfigurableJointMotion.Limited;
		myJoint.angularYMotion =ConfigurableJointMotion.Locked;
		myJoint.angularZMotion = ConfigurableJointMotion.Locked;
		myJoint.xMotion = ConfigurableJointMotion.Locked;
		myJoint.yMotion = ConfigurableJointMotion.Locked;
		myJoint.zMotion = ConfigurableJointMotion.Locked;
		if (limit > 0 && limit < 100) {
			myJoint.angularXMotion = ConfigurableJointMotion.Limited;
			SoftJointLimit myLimit;
			myLimit=new SoftJointLimit();
			myLimit.limit = -limit;
			myLimit.damper = 100;
			myJoint.lowAngularXLimit = myLimit;
			myLimit.limit = limit;
			myLimit.damper = 100;
			myJoint.highAngularXLimit = myLimit;
		} else if (limit == 0) {
			myJoint.angularXMotion = ConfigurableJointMotion.Locked;
		} else {
			myJoint.angularXMotion = ConfigurableJointMotion.Free;
		}
		myJoint.connectedBody = myParent;
	}


	void Update () {
		if (!GameData.isFail&&!GameData.isOver) {
			if (!isConnect) {
				// The motor is in range when it is within 28.2 units of the bridge along z on
				// either side.
				if (myMotor.motorRigidbody.transform.position.z + 18.2f + 10 > transform.position.z) {
					if (myMotor.motorRigidbody.transform.position.z - 18.2f - 10 < transform.position.z) {
						// Releases indices 0 through length/2 - 1, so the outermost segment of
						// each side stays kinematic.
						for (int i = 0; i < length / 2; i++) {
							leftBrigeRigidbody [i].isKinematic = false;
							rightBrigeRigidbody [i].isKinematic = false;
						}
						// Chains each side from the outer end inward: left joints are locked
						// (limit 0), right joints are free (limit 100), and both innermost
						// segments are locked to the middle.
						for (int i=length/2; i>1; i--) {
							buildConnect (leftBrigeRigidbody [i], leftBrigeRigidbody [i - 1],0);
							buildConnect (rightBrigeRigidbody [i], rightBrigeRigidbody [i - 1],100);
						}
						buildConnect (leftBrigeRigidbody [1], leftBrigeRigidbody [0],0);
						buildConnect (rightBrigeRigidbody [1], rightBrigeRigidbody [0],0);
						isConnect = true;
					}
				}
			}
			if (isConnect) {
				// Once the motor is more than 28.2 units past the bridge, every segment goes
				// kinematic again.
				if (myMotor.motorRigidbody.transform.position.z - 18.2f - 10 > transform.position.z) {
					isConnect = false;
					for (int i = 0; i < length / 2 + 1; i++) {
						leftBrigeRigidbody [i].isKinematic = true;
						rightBrigeRigidbody [i].isKinematic = true;
					}
				}
			}
		}
	}
}
