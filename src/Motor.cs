/*
 * Builds a motorcycle from a prefab, rigs its parts with rigidbodies and joints, and applies the
 * driving, braking, pitching and crash physics for a concrete subclass. Setup must run in order:
 * createMotor instantiates the prefab and loads the tuning values, buildMotor then finds the named
 * child parts, adds physics and spawns particles, and motorStartMove releases the kinematic lock
 * that setup leaves on. While riding, the cached rigidbodies, wheel contact flags and the
 * coefficients from createMotor are shared by addForce, brake, pitchUp, pitchDown and
 * addForceToMotorBody, and most rotation goes through torQue. over swaps the jointed parts for one
 * rigidbody on the whole motor, and motorResultPhysicsSetNo handles either layout.
 */
using UnityEngine;

public abstract class Motor : MonoBehaviour
{
    /// <summary>
    /// Child object names that findTransform compares against exactly, case-sensitively; a prefab
    /// part with any other name stays unassigned.
    /// </summary>
    public const string FRONT_WHEEL = "frontWheel";
    public const string BACK_WHEEL = "backWheel";
    public const string FRONT_FORK = "frontFork";
    public const string BACK_FORK = "backFork";
    public const string MOTOR_SUPPORT = "motorSupport";
    public const string MOTOR_BOX = "motorBox";
    /// <summary>
    /// The *_COPY names mark reference transforms whose pose motorResume copies back onto the live
    /// support, fork and wheels.
    /// </summary>
    public const string FRONT_WHEEL_COPY = "frontWheelTransform";
    public const string BACK_WHEEL_COPY = "backWheelTransform";
    public const string FRONT_FORK_COPY = "frontForkTransform";
    public const string MOTOR_SUPPORT_COPY = "motorSupportTransform";
    public const string MOTOR_BODY = "motorBody";
    public const string TRANSFORM_LEFT_FOOT = "leftFoot";
    public const string TRANSFORM_RIGHT_FOOT = "rightFoot";
    public const string TRANSFORM_LEFT_HAND = "leftHand";
    public const string TRANSFORM_RIGHT_HAND = "rightHand";
    public const string TRANSFORM_MOTOR_BODY = "hipsBody";
    public const string TRANSFORM_HIPS = "hipsY";
    public const string TRANSFORM_HIPSZ = "hipsZ";
    public const string TRANSFORM_HEAD = "head";
    public const string TRANSFORM_SPINE = "spine";
    public const string TRANSFORM_PITCHUP = "pitchUp";
    public const string TRANSFORM_PITCHDOWN = "pitchDown";
    public const string TRANSFORM_HIPSY_CLONE_DOWN = "hipsYCloneDown";
    public const string TRANSFORM_HIPSY_CLONE_UP = "hipsYCloneUp";
    public const string TRANSFORM_HIPSZ_CLONE_BACK = "hipsZCloneBack";
    public const string TRANSFORM_HIPSZ_CLONE_FRONT = "hipsZCloneFront";
    public const string TRANSFORM_HIP_ORG = "hipsOrg";

    public GameObject motor;
    public GameObject motorBodyParent;
    /// <summary>
    /// Assigned in createMotor; brake, addForce and particleInit reach the biker controller,
    /// animation, audio and particle registry through it.
    /// </summary>
    public CT_Motor ct_motor;
    //corlleders;
    public MotorCollider motorBoxCollider;
    public Wheel frontWheel;
    public Wheel backWheel;
    public MotorFork frontFork;
    public MotorFork backFork;
    public MotorBody motorBody;
    public MotorSupport motorSupport;
    //rigid bodys
    public Rigidbody motorRigidbody;
    public Rigidbody motorSupportRigidbody;
    public Rigidbody backForkRigidbody;
    public Rigidbody frontForkRigidbody;
    public Rigidbody backWheelRigidbody;
    public Rigidbody frontWheelRigidbody;
    /// <summary>
    /// Only created by over, as one body for the whole crashed motor; until then it is null.
    /// </summary>
    public Rigidbody motorAllRigidbody;
    //transforms
    public Transform frontWheelTransform;
    public Transform backWheelTransform;
    public Transform frontForkTransform;
    public Transform motorSupportTransform;
    public Transform center;

    public Transform leftFoots;
    public Transform rightFoots;
    public Transform leftHand;
    public Transform rightHand;
    public Transform motorHipsBody;
    public Transform hipsY;
    public Transform hipsZ;
    public Transform hipsYCloneDown;
    public Transform hipsYCloneUp;
    public Transform hipsZCloneBack;
    public Transform hipsZCloneFront;
    public Transform hipsOrg;
    public Transform head;
    public Transform pitchUpTran;
    public Transform pitchDownTran;
    /// <summary>
    /// Masses, spring limits and coefficients below are filled by createMotor from text assets and
    /// the player's upgrade levels.
    /// </summary>
    public bool isRotate;
    /// <summary>
    /// Parsed in createMotor from one of the controller's stability curves chosen by motor index.
    /// </summary>
    public float[] stabiltyCurveMessage;
    /// <summary>
    /// Sum of body, two wheels and two forks; torque and brake formulas multiply by it so they
    /// scale with the bike.
    /// </summary>
    public float motorAllMass;
    public float motorWheelMass;
    public float motorForkMass;
    public float motorBodyMass;
    public float verticalMass;
    public float horizontalMass;
    public SoftJointLimit forkInertia;
    public SoftJointLimit verticalInertia;
    public SoftJointLimit horizontalInertia;
    public float motorDrag;
    public float pitchUpOnGroundCoefficient;
    public float pitchDownOnGroundCoefficient;
    public float pitchUpAirCoefficientMin;
    public float pitchUpAirCoefficientMax;
    public float pitchDownAirCoefficientMin;
    public float pitchDownAirCoefficientMax;
    public float brakeCoefficient;
    public float brakeSlowDownSpeedCoefficient;
    public float raiseMotorOnGroundCoefficient;
    public float raiseMotorInAirCoefficient;
    public float raiseAddToMotorQue;
    public float pressMotorCoefficient;
    public float opposeAngularCoefficient;
    public float inAirSlowDownCoefficient;
    public float inAirQueMotorCoefficient;
    public float sliderAngle;
    public float motorSupportAnthorX;
    public float motorSupportAnthorY;
    public float motorSupportSpring;
    public float motorForkDrag;
    public float stabiltyCoefficient;
    public float maxAngularVelocity;
    public float maxAddToque;
    public float maxVelocity;
    /// <summary>
    /// createMotor sets this to 2 whatever the upgrade level is.
    /// </summary>
    public int retryCount;
    /// <summary>
    /// Current smoothed on-ground pitch coefficients; pitchUp and pitchDown ease them toward their
    /// targets instead of jumping.
    /// </summary>
    public float usePitchUpOnGroundCoefficient;
    public float usePitchDownOnGroundCoefficient;
    public GameObject motorFlamePush;
    public GameObject motorGas;
    public GameObject motorBackDirt;
    public GameObject motorFrontDirt;
    public BaseParticle motorFlamePushParticle;
    public BaseParticle motorGasParticle;
    public BaseParticle motorBackDirtParticle;
    public BaseParticle motorFrontDirtParticle;
    public bool isDie;
    //is when belly down, and break
    //then will not recfy the wheel;
    public bool isBrakeDropGround;

    /// <summary>
    /// Applies one throttle impulse to the back wheel and returns true. The torque is about
    /// local-free world X, so it spins the wheel in the riding plane; for example
    /// maxAngularVelocity 50, a fixed step of 0.02 and maxAddToque 10 give an impulse of 10.
    /// </summary>
    public bool addForce()
    {
        
        // Acceleration animation and wheel state only change while the back wheel touches
        // something; in the air the dirt effects are stopped instead.
        if (backWheel.isContact)
        {
            ct_motor.motorBiker.controler.ct_bikerAnimation.startAcc();
            backWheel.inNormal();
        }
        else
        {

            motorBackDirtParticle.end();
            motorFrontDirtParticle.end();
        }
          
        float acc = 0;
        acc = maxAngularVelocity * Time.fixedDeltaTime * maxAddToque;
        backWheelRigidbody.AddTorque(new Vector3(acc, 0, 0), ForceMode.Impulse);
        return true;
    }

	/// <summary>
	/// Acceleration mode ignores mass, so the same vector gives every bike the same velocity
	/// change.
	/// </summary>
	public void addForce(Vector3 force)
	{
		motorRigidbody.AddForce(force, ForceMode.Acceleration);
	}


	/// <summary>
	/// 	调整重心.
	/// </summary>
    public void addForceToMotorBody()
    {
        // Lifts the bike and its wheels by changing velocities directly, so mass plays no part;
        // skipped once the game is in a failed state.
        if (!GameData.isFail)
        {
            // eulerAngles gives the pitch in degrees between 0 and 360.
            float raiseSin = motorRigidbody.transform.eulerAngles.x;
            if (raiseSin > 0f && raiseSin < 90f)
            {
                raiseSin = raiseSin + 270f;
            }
            if (raiseSin > 360f || raiseSin < 270f)
            {
                raiseSin = 360f;
            }
            raiseSin = 270f;

			// Airborne only when neither wheel nor the body reports contact; then a nose torque is
			// added as well and the angle term weighs 0.2 instead of 0.1.
			if (!frontWheel.isContact && !backWheel.isContact && !motorBody.isContact)
			{
                // Lift is the coefficient plus up to 0.3 as raiseSin falls from 360 to 270, scaled
                // down by how far raiseSin sits from sliderAngle. Example: coefficient 2, raiseSin
                // 270, sliderAngle 300 give 2.3; (60 − 30) / 60 × 0.2 = 0.1, so 2.07 goes to body
                // and front wheel and 0.3 of that, about 0.62, to the back wheel.
                float motorUponForce = raiseMotorInAirCoefficient * 1f + 0.3f * (360f - raiseSin) / 90f;
				// Positive X torque, the same sign pitchDown uses, sized from the in-air
				// pitch-down maximum.
				torQue(new Vector3(motorAllMass * pitchDownAirCoefficientMax * 0.5f * raiseAddToMotorQue, 0, 0));
                motorRigidbody.velocity += Vector3.up * motorUponForce * (1f - (360f - sliderAngle - Mathf.Abs(raiseSin - sliderAngle)) / (360f - sliderAngle) * 0.2f);
                frontWheelRigidbody.velocity += Vector3.up * motorUponForce * (1f - (360f - sliderAngle - Mathf.Abs(raiseSin - sliderAngle)) / (360f - sliderAngle) * 0.2f);
                backWheelRigidbody.velocity += Vector3.up * motorUponForce * (1f - (360f - sliderAngle - Mathf.Abs(raiseSin - sliderAngle)) / (360f - sliderAngle) * 0.2f) * 0.3f;
			}
			else
			{
                float motorUponForce = raiseMotorOnGroundCoefficient * 1f + 0.3f * (360f - raiseSin) / 90f;
                motorRigidbody.velocity += Vector3.up * motorUponForce * (1f - (360f - sliderAngle - Mathf.Abs(raiseSin - sliderAngle)) / (360f - sliderAngle) * 0.1f);
                frontWheelRigidbody.velocity += Vector3.up * motorUponForce * (1f - (360f - sliderAngle - Mathf.Abs(raiseSin - sliderAngle)) / (360f - sliderAngle) * 0.1f);
                backWheelRigidbody.velocity += Vector3.up * motorUponForce * (1f - (360f - sliderAngle - Mathf.Abs(raiseSin - sliderAngle)) / (360f - sliderAngle) * 0.1f) * 0.3f;
			}
        }
    }

    public abstract void endRotate();

    public abstract void startRotate();

    /// <summary>
    /// Order matters: the support and fork hinge onto motorBody's transform, the back wheel joins
    /// the support and the front wheel the fork, so each part must be set up before what attaches
    /// to it. Rigidbodies are read from the parts only after their phyInit calls, then given the
    /// masses loaded by createMotor.
    /// </summary>
    public void addMotoPhysics()
    {
        addMotorBoxCollider(motorBoxCollider);
        addMotorBodyDetail(motorBody);
        addMotorSupportDetail(motorSupport);
        addMotorForkDetail(frontFork, false);
        addMotorWheelDetail(backWheel, motorSupport.transform, true);
        addMotorWheelDetail(frontWheel, frontFork.transform, false);
        frontForkRigidbody = frontFork.rigidbody;
        backWheelRigidbody = backWheel.wheelRigidbody;
        frontWheelRigidbody = frontWheel.wheelRigidbody;
        motorRigidbody = motorBody.bodyRigidbody;
        motorSupportRigidbody = motorSupport.rigidbody;
        backWheelRigidbody.maxAngularVelocity = maxAngularVelocity;
        frontWheelRigidbody.maxAngularVelocity = maxAngularVelocity;
        frontWheelRigidbody.mass = motorWheelMass;
        backWheelRigidbody.mass = motorWheelMass;
        frontForkRigidbody.mass = motorForkMass;
        motorSupportRigidbody.mass = motorForkMass;
        motorRigidbody.mass = motorBodyMass;
        motorRigidbody.angularDrag = motorDrag;
        // The rider's hip bodies are weighted here; torQue splits torque between them and the body
        // by these masses.
        hipsY.rigidbody.mass = verticalMass;
        hipsZ.rigidbody.mass = horizontalMass;

        // The hip joints are tied to the bike body, and their linear limits carry the spring and
        // damper read as vertical and horizontal inertia.
        ConfigurableJoint joint = null;
        joint = hipsY.GetComponent<ConfigurableJoint>();
        joint.connectedBody = motorRigidbody;
        joint.linearLimit = verticalInertia;

        joint = hipsZ.GetComponent<ConfigurableJoint>();
        joint.connectedBody = motorRigidbody;
        joint.linearLimit = horizontalInertia;
        // The subclass finishes its own physics before everything is frozen; motorStartMove must
        // be called to let the bike move.
        motorWholePhysicsInit();
        //设置物理特性不可移动
        setMotorUnMove();
    }

    /// <summary>
    /// Releases every part that setMotorUnMove froze; the box collider body stays kinematic because
    /// it is not in either list.
    /// </summary>
    public void motorStartMove()
    {
        motorRigidbody.isKinematic = false;
        frontWheelRigidbody.isKinematic = false;
        frontForkRigidbody.isKinematic = false;
        backWheelRigidbody.isKinematic = false;
        motorSupportRigidbody.isKinematic = false;
    }

    public void setMotorUnMove()
    {
        motorRigidbody.isKinematic = true;
        frontWheelRigidbody.isKinematic = true;
        frontForkRigidbody.isKinematic = true;
        backWheelRigidbody.isKinematic = true;
        motorSupportRigidbody.isKinematic = true;
    }

    public abstract void motorWholePhysicsInit();

    /// <summary>
    /// After a crash the part rigidbodies are destroyed, and Unity then reports them as null, so
    /// the single whole-motor body is frozen instead.
    /// </summary>
    public void motorResultPhysicsSetNo()
    {
        if (motorRigidbody != null)
        {
            motorRigidbody.isKinematic = true;
            motorSupportRigidbody.isKinematic = true;
            frontForkRigidbody.isKinematic = true;
            backWheelRigidbody.isKinematic = true;
            frontWheelRigidbody.isKinematic = true;   
        }
        else
        {
            motorAllRigidbody.isKinematic = true;
        }
    }

    /// <summary>
    /// Crash handling: parts snap back to their reference poses, then one 200 kg rigidbody on the
    /// whole motor inherits 1.1 times the body's motion. Example: velocity (0.5, 3, 10) becomes
    /// (random −2..2, 3.3, 5.5) before Func.limitVel; angular X is kept while Y and Z are
    /// randomized.
    /// </summary>
    public void over()
    {
        isDie = true;
        motorResume();
        float scaleConst = 1.1f;
        motorAllRigidbody = this.motor.AddComponent<Rigidbody>();
        motorAllRigidbody.mass = 200;
        motorAllRigidbody.velocity = motorRigidbody.velocity * scaleConst;
        motorAllRigidbody.velocity = new Vector3(Random.Range(-2f,2f),motorAllRigidbody.velocity.y,motorAllRigidbody.velocity.z * 0.5f);
        motorAllRigidbody.angularVelocity = motorRigidbody.angularVelocity * scaleConst;
        motorAllRigidbody.angularVelocity = new Vector3(motorAllRigidbody.angularVelocity.x,Random.Range(-2f,2f),Random.Range(-2f,2f));
        motorAllRigidbody.velocity = Func.limitVel(motorAllRigidbody.velocity);
        // Joints and per-part bodies are removed so only the new body drives the motor; Destroy
        // takes effect at the end of the frame, after which torQue's null checks turn it into a
        // no-op.
        Destroy(motorBoxCollider.rigidbody);
        Destroy(motorRigidbody);
        Destroy(frontWheel.GetComponent<ConfigurableJoint>());
        Destroy(frontWheelRigidbody);
        Destroy(backWheel.GetComponent<ConfigurableJoint>());
        Destroy(backWheelRigidbody);
        Destroy(frontFork.GetComponent<ConfigurableJoint>());
        Destroy(frontForkRigidbody);
        Destroy(motorSupport.GetComponent<HingeJoint>());
        Destroy(motorSupportRigidbody);
        Destroy(hipsY.GetComponent<ConfigurableJoint>());
        Destroy(hipsY.rigidbody);
        Destroy(hipsZ.GetComponent<ConfigurableJoint>());
        Destroy(hipsZ.rigidbody);
    }

    /// <summary>
    /// Must run before buildMotor, since it sets motor, ct_motor and the masses that addMotoPhysics
    /// uses. Tutorial mode forces prefab and cost data 4 and fixed upgrade levels; otherwise
    /// GameData.motorIndex picks both.
    /// </summary>
    public void createMotor(GameObject motorParent, CT_Motor ct_motor)
    {
        TextAsset asset = null;

        if (GameData.isTeach)
        {
            motor = Func.resourceLoad("Motor/Inmotor4");
            motor = Instantiate(motor) as GameObject;
            asset = Resources.Load("Motor/Data/4Cost") as TextAsset;
            GameData.motorSpeedLevel = 1;
            GameData.motorAccLevel = 4;
            GameData.motorFixbleLevel = 6;
            GameData.stablityLevel = 7;
            GameData.retryCountLevel = 4;
        }
        else
        {
            motor = Func.resourceLoad("Motor/Inmotor" + GameData.motorIndex);
            motor = Instantiate(motor) as GameObject;
            asset = Resources.Load("Motor/Data/" + GameData.motorIndex + "Cost") as TextAsset;
        }

        Func.setLayer(motor,"motor");
        motorParent.transform.position = Vector3.zero;
        motor.transform.parent = motorParent.transform;
        // Cost file: entries 2 to 5 start with the top level for speed, acceleration, fixble and
        // stability, used as the divisors for the p ratios.
        string[] str = asset.text.Split(GlobalDefine.Seperator_Para_Array);
        int[] levels = new int[5]; 
        for(int i = 0 ; i < 4 ; i ++)
        {
            string[] prop = str[2 + i].Split(GlobalDefine.Seperator_Part_Array);
            levels[i] = (int)Func.parseStr(prop[0]);
        }
        // Per-motor percent string holds a min/max pair per property: entries 0–1 speed, 2–3
        // acceleration, 4–5 fixble, 6–7 stability, which getData indexes as propertyIndex × 2.
        str = GarageMotorLevelUp.motorPropertyPercent[GameData.motorIndex].Split(GlobalDefine.Seperator_Para_Array); 
        // Each ratio is current level over top level, e.g. level 3 of 6 gives 0.5, and
        // interpolates that property in getData.
        float p1 = (float)GameData.motorSpeedLevel / (float)levels[0];
        float p2 = (float)GameData.motorAccLevel / (float)levels[1];
	    float p3 = (float)GameData.motorFixbleLevel / (float)levels[2];
	    float p4 = (float)GameData.stablityLevel / (float)levels[3];
        float p5 = (float)GameData.retryCountLevel / (float)levels[4];
        // Audio receives the speed ratio and the speed percent pair.
        ct_motor.motorBiker.controler.myAudio.init(p1, Func.parseStr(str[0]), Func.parseStr(str[1]));
        TextAsset propertyAsset = Resources.Load("Motor/data/motorProperty") as TextAsset;
        string[] propertys = propertyAsset.text.Split(GlobalDefine.Seperator_Para_Array); 
        // Row 0 of the property file supplies these fixed values directly by column; the same row
        // also serves as the minimum row in getData.
        string[] p1Message = propertys[0].Split(GlobalDefine.Seperator_Part_Array);
        motorDrag = Func.parseStr(p1Message[0].ToString());
        motorBodyMass = Func.parseStr(p1Message[1].ToString());
        motorWheelMass =Func.parseStr(p1Message[2].ToString());
        motorForkMass =Func.parseStr(p1Message[3].ToString());
        // Example: body 100, wheel 10, fork 5 gives 100 + 20 + 10 = 130.
        motorAllMass = motorBodyMass + 2 * motorWheelMass + 2 * motorForkMass;
        forkInertia.spring = Func.parseStr(p1Message[4].ToString());
        forkInertia.damper = Func.parseStr(p1Message[5].ToString());
        verticalMass = Func.parseStr(p1Message[8].ToString());
        verticalInertia.spring = Func.parseStr(p1Message[9].ToString()); 
        verticalInertia.damper = Func.parseStr(p1Message[10].ToString()); 
        horizontalMass = Func.parseStr(p1Message[11].ToString()); 
        horizontalInertia.spring = Func.parseStr(p1Message[12].ToString()); 
        horizontalInertia.damper = Func.parseStr(p1Message[13].ToString());
        pressMotorCoefficient = Func.parseStr(p1Message[29].ToString());
        opposeAngularCoefficient = Func.parseStr(p1Message[30].ToString());
        inAirSlowDownCoefficient = Func.parseStr(p1Message[31].ToString());
        inAirQueMotorCoefficient = Func.parseStr(p1Message[32].ToString());
        sliderAngle = Func.parseStr(p1Message[34].ToString());
        motorSupportSpring = Func.parseStr(p1Message[37].ToString());
        motorForkDrag = Func.parseStr(p1Message[38].ToString());

        // Braking, pitch, raise and support anchor values all scale with the fixble ratio p3 and
        // percent pair 2.
        brakeSlowDownSpeedCoefficient = getData(propertys,str,2,p3,39);
        brakeCoefficient = getData(propertys,str,2,p3,22);
        pitchUpOnGroundCoefficient = getData(propertys,str,2,p3,16);
        pitchDownOnGroundCoefficient = getData(propertys,str,2,p3,17);
        pitchUpAirCoefficientMin = getData(propertys,str,2,p3,18);
        pitchUpAirCoefficientMax = getData(propertys,str,2,p3,19);
        pitchDownAirCoefficientMin = getData(propertys,str,2,p3,20);
        pitchDownAirCoefficientMax = getData(propertys,str,2,p3,21);
        raiseMotorOnGroundCoefficient = getData(propertys,str,2,p3,23);
        raiseMotorInAirCoefficient = getData(propertys,str,2,p3,24);
        raiseAddToMotorQue = getData(propertys,str,2,p3,26);
        motorSupportAnthorX = getData(propertys,str,2,p3,35);
        motorSupportAnthorY = getData(propertys,str,2,p3,36);
        
        // Top wheel spin and top speed follow the speed level, torque per throttle the
        // acceleration level, stability the stability level.
        maxAngularVelocity = getData(propertys,str,0,p1,14);
        maxVelocity = getData(propertys,str,0,p1,27);
        
        maxAddToque = getData(propertys,str,1,p2,15);

        stabiltyCoefficient = getData(propertys,str,3,p4,28);

        retryCount = 2;

        this.ct_motor = ct_motor;

        // Motor indexes 1 and 3 get their own curves; every other index, including 0 and 2, uses
        // the first curve.
        if (GameData.motorIndex == 0)
        {
            stabiltyCurveMessage = Func.parseCurve(ct_motor.motorBiker.controler.curve.stabiltyCurve1);
        }
        else if (GameData.motorIndex == 1)
        {
            stabiltyCurveMessage = Func.parseCurve(ct_motor.motorBiker.controler.curve.stabiltyCurve2);
        }
        else if (GameData.motorIndex == 2)
        {
            stabiltyCurveMessage = Func.parseCurve(ct_motor.motorBiker.controler.curve.stabiltyCurve1);
        }
        else if (GameData.motorIndex == 3)
        {
            stabiltyCurveMessage = Func.parseCurve(ct_motor.motorBiker.controler.curve.stabiltyCurve3);
        }
        else
        {
            stabiltyCurveMessage = Func.parseCurve(ct_motor.motorBiker.controler.curve.stabiltyCurve1);
        }
    }

    /// <summary>
    /// Reads the column's base range from rows 0 and 1, narrows it with the motor's percent pair,
    /// whose 0.2..1 span maps onto min..max, then interpolates by the level ratio. Example: min 10,
    /// max 20, pair 0.2 and 0.6, ratio 0.5 gives minRes 10, maxRes 15, result 12.5.
    /// </summary>
    public float getData(string[] split,string[] percentStr,int propertyIndex,float percent,int index)
    {
        float min = Func.parseStr(split[0].Split(GlobalDefine.Seperator_Part_Array)[index]);
        float max = Func.parseStr(split[1].Split(GlobalDefine.Seperator_Part_Array)[index]);
        float minPer = Func.parseStr(percentStr[propertyIndex * 2]);
        float maxPer = Func.parseStr(percentStr[propertyIndex * 2 + 1]);
        float minRes = min + (minPer - 0.2f) / (0.8f) * (max - min);
        float maxRes = min + (maxPer - 0.2f) / (0.8f) * (max - min);
        
        return (maxRes - minRes) * percent + minRes;
    }

    /// <summary>
    /// Invoke finds the method by name after 0.2 s, so renaming addForceToMotorBody silently stops
    /// the lift.
    /// </summary>
    public void raise()
    {
        Invoke("addForceToMotorBody", 0.2f);
    }

    /// <summary>
    /// Freezes the bike's physics eight seconds later, again by method name.
    /// </summary>
    public void stop()
    {
        Invoke("motorResultPhysicsSetNo", 8f);
    }

    /// <summary>
    /// Copies world pose from the second argument onto the first.
    /// </summary>
    public void cloneTransform(Transform old,Transform clone)
    {
        old.transform.position = clone.transform.position;
        old.transform.rotation = clone.transform.rotation;
    }

    /// <summary>
    /// Shares the second object's mesh asset with the first instead of copying it.
    /// </summary>
    public void copyWheel(GameObject oldObj,GameObject newObj)
    {
        oldObj.GetComponent<MeshFilter>().sharedMesh = newObj.GetComponent<MeshFilter>().sharedMesh;
    }

    /// <summary>
    /// Each child is checked against every name, so a duplicate name leaves the last match in the
    /// field; components are added, so calling this twice stacks duplicates. Every part
    /// addMotoPhysics touches must be found here or it throws.
    /// </summary>
    public void findTransform()
    {
        Transform[] transforms = motor.GetComponentsInChildren<Transform>();
        foreach (Transform tran in transforms)
        {
            if (tran.name.Equals(MOTOR_BOX))
            {
                motorBoxCollider = tran.gameObject.AddComponent<MotorCollider>();
            }
            if (tran.name.Equals(FRONT_WHEEL))
            {
                frontWheel = tran.gameObject.AddComponent<Wheel>();
            }
            if (tran.name.Equals(BACK_WHEEL))
            {
                backWheel = tran.gameObject.AddComponent<Wheel>();
            }
            if (tran.name.Equals(FRONT_FORK))
            {
                 frontFork = tran.gameObject.AddComponent<MotorFork>();
            }
            if (tran.name.Equals(BACK_FORK))
            {
                backFork = tran.gameObject.AddComponent<MotorFork>();
            }
            if (tran.name.Equals(MOTOR_BODY))
            {
                motorBody = tran.gameObject.AddComponent<MotorBody>();
            }
            if (tran.name.Equals(MOTOR_SUPPORT))
            {
                motorSupport = tran.gameObject.AddComponent<MotorSupport>();
            }
            if (tran.name.Equals(TRANSFORM_HIPS))
            {
                hipsY = tran;
            }
            if (tran.name.Equals(TRANSFORM_HIPSZ))
            {
                hipsZ = tran;
            }
            if (tran.name.Equals(TRANSFORM_LEFT_HAND))
            {
                leftHand = tran;
            }
            if (tran.name.Equals(TRANSFORM_RIGHT_HAND))
            {
                rightHand = tran;
            }
            if (tran.name.Equals(TRANSFORM_MOTOR_BODY))
            {
                motorHipsBody = tran;
            }
            if (tran.name.Equals(TRANSFORM_LEFT_FOOT))
            {
                leftFoots = tran;
            }
            if (tran.name.Equals(TRANSFORM_RIGHT_FOOT))
            {
                rightFoots = tran;
            }
            if (tran.name.Equals(TRANSFORM_HEAD))
            {
                head = tran;
            }
            if (tran.name.Equals(TRANSFORM_PITCHDOWN))
            {
                pitchDownTran = tran;
            }
            if (tran.name.Equals(TRANSFORM_PITCHUP))
            {
                pitchUpTran = tran;
            }
            if (tran.name.Equals(TRANSFORM_HIPSZ_CLONE_FRONT))
            {
                hipsZCloneFront = tran;
            }
            if (tran.name.Equals(TRANSFORM_HIPSY_CLONE_DOWN))
            {
                hipsYCloneDown = tran;
            }
            if (tran.name.Equals(TRANSFORM_HIPSZ_CLONE_BACK))
            {
                hipsZCloneBack = tran;
            }
            if (tran.name.Equals(TRANSFORM_HIPSY_CLONE_UP))
            {
                hipsYCloneUp = tran;
            }
            if (tran.name.Equals(TRANSFORM_HIP_ORG))
            {
                hipsOrg = tran;
            }
            if (tran.name.Equals(MOTOR_SUPPORT_COPY))
            {
                this.motorSupportTransform = tran;
            }
            if (tran.name.Equals(FRONT_FORK_COPY))
            {
                this.frontForkTransform = tran;
            }
            if (tran.name.Equals(FRONT_WHEEL_COPY))
            {
                this.frontWheelTransform = tran;
            }
            if (tran.name.Equals(BACK_WHEEL_COPY))
            {
                this.backWheelTransform = tran;
            }
        }
    }

    public void buildMotor()
    {
        findTransform();
        addMotoPhysics();
        particleInit();
    }

    /// <summary>
    /// The box collider body takes no gravity, stays kinematic and is locked in X position and Y/Z
    /// rotation, so it only follows the bike within its riding plane.
    /// </summary>
    public void addMotorBoxCollider(MotorCollider motorCollider)
    {
        Rigidbody boxRigidbody = motorBoxCollider.gameObject.AddComponent<Rigidbody>();
        boxRigidbody.useGravity = false;
        boxRigidbody.isKinematic = true;
        boxRigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        motorCollider.myMotor = this;
    }

    public void addMotorBodyDetail(MotorBody motorBody)
    {
        if (motorBody != null)
        {
            motorBody.phyInit(this);
        }
    }

    /// <summary>
    /// The hinge needs motorBody already set, which findTransform provides.
    /// </summary>
    public void addMotorSupportDetail(MotorSupport motorSupport)
    {
        if (motorSupport != null)
        {
            motorSupport.phyInit();
            motorSupport.hingeJointAdd(this.motorBody.transform,this);
        }
    }



    public void addMotorForkDetail(MotorFork motorFork, bool isBack)
    {
        if (motorFork != null)
        {
            motorFork.phyInit(this);
            motorFork.configurationJointAdd(this.motorBody.transform,this, isBack);
        }
    }

    /// <summary>
    /// isOk is true for the back wheel and false for the front; the wheel joins the given
    /// transform.
    /// </summary>
    public void addMotorWheelDetail(Wheel wheel, Transform tran, bool isOk)
    {
        if (wheel != null)
        {
            wheel.myMotor = this;
            wheel.phyInit(isOk);
            wheel.configurationJointAdd(tran);
        }
    }

    /// <summary>
    /// Force along the body's local axes, independent of its mass.
    /// </summary>
    public void addRelativeForce(Vector3 force)
    {
        motorRigidbody.AddRelativeForce(force, ForceMode.Acceleration);
    }

    /// <summary>
    /// 	摩托车刹车.
    /// </summary>
    public void brake()
    {
        // With both wheels down the bike either stops dead when Y and Z speeds are both within
        // 0.2, or gets a drag force growing with speed squared plus a nose torque.
        if (frontWheel.isContact && backWheel.isContact)
        {
            if (motorRigidbody.isKinematic)
            {
                // A frozen bike gets no braking and no brake sound.
                return;
            }
            Vector3 normal = frontWheel.normal;
            // Rotates the ground normal 90° in the Y–Z plane; flat ground (0, 1, 0) gives a
            // forward of (0, 0, 1).
            Vector3 forwardDirection = new Vector3(0, -normal.z, normal.y);
            if (Mathf.Abs(motorRigidbody.velocity.z) <= 0.2f && Mathf.Abs(motorRigidbody.velocity.y) <= 0.2f)
            {
                motorRigidbody.velocity = Vector3.zero;
            }
			else
			{
				// Force is vz·|vz| × mass over the slow-down coefficient; e.g. vz 10, mass 130,
				// coefficient 50 gives 260 N backward, and its sign flips when rolling backward.
				motorRigidbody.AddForce(-forwardDirection * motorRigidbody.velocity.z * Mathf.Abs(motorRigidbody.velocity.z) * motorAllMass / brakeSlowDownSpeedCoefficient, ForceMode.Force);
                torQue(new Vector3((motorRigidbody.velocity.z / 4f) * brakeCoefficient * motorAllMass, 0, 0));
			}

            ct_motor.motorBiker.controler.ct_bikerAnimation.brake();
            // Once set, the single-wheel branches below no longer run.
            isBrakeDropGround = true;
            // Motor index 0 only locks the front wheel; others also stop the back wheel turning.
            if (GameData.motorIndex < 1)
            {
                frontWheel.freezeRotation();
            }
            else
            {
                frontWheel.freezeRotation();
                backWheel.unAllowRotatioin();
            }

        }
        else if (backWheel.isContact && !isBrakeDropGround)
        {
            if(GameData.motorIndex > 1)
                backWheel.unAllowRotatioin();
            pitchDown(0f, 0.7f);
        }
        else if (frontWheel.isContact && !isBrakeDropGround)
        {
            frontWheel.freezeRotation();
            pitchUp(0f,0.7f);
        }
        // Plays whenever the early return was not taken, even with no wheel down.
        ct_motor.motorBiker.controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.MOTOR_BRAKE);
    }


    /// <summary>
    /// Poses come from the reference transforms that findTransform located by their *_COPY names.
    /// </summary>
    public void motorResume()
    {
        cloneTransform(this.motorSupport.transform,this.motorSupportTransform);
        cloneTransform(this.frontFork.transform, this.frontForkTransform);
        cloneTransform(this.frontWheel.transform, this.frontWheelTransform);
        cloneTransform(this.backWheel.transform, this.backWheelTransform);
    }

    /// <summary>
    /// Time ramps the effect: on the ground it eases the stored coefficient toward its target, in
    /// the air it blends from the in-air minimum to maximum. Torque is negated, opposite to
    /// pitchDown.
    /// </summary>
    public void pitchUp(float time, float titl)
    {
        if (!DebugGame.isNotTorqueUse)
        {
            Vector3 motorRotateVec = Vector3.zero;
            if (backWheel.isContact || frontWheel.isContact || motorBody.isContact)
            {
				// Time 0 leaves the coefficient unchanged, time 1 or more jumps straight to the
				// target.
				usePitchUpOnGroundCoefficient = Mathf.Lerp(usePitchUpOnGroundCoefficient, pitchUpOnGroundCoefficient, Mathf.Clamp01(time));
                motorRotateVec = new Vector3(titl * usePitchUpOnGroundCoefficient * motorAllMass, 0, 0);
            }
            else
            {
                motorRotateVec = new Vector3(titl * (Mathf.Lerp(pitchUpAirCoefficientMin, pitchUpAirCoefficientMax, Mathf.Clamp01(time))) * motorAllMass, 0, 0);
            }
            torQue(-motorRotateVec);
        }

    }

    public void particleEnd()
    {
        motorBackDirtParticle.end();
        motorFrontDirtParticle.end();
        motorGasParticle.end();
    }


    public void pitchDown(float time, float titl)
    {
        if (!DebugGame.isNotTorqueUse)
        {
            Vector3 motorRotateVec = Vector3.zero;
            if (backWheel.isContact || frontWheel.isContact || motorBody.isContact)
            {
				// On the ground the easing runs at 0.7 of the time, so pitch-down reaches its
				// target later than pitch-up.
				usePitchDownOnGroundCoefficient = Mathf.Lerp(usePitchDownOnGroundCoefficient, pitchDownOnGroundCoefficient, Mathf.Clamp01(time * 0.7f));
                motorRotateVec = new Vector3(titl * usePitchDownOnGroundCoefficient * motorAllMass, 0, 0);
            }
            else
            {
				motorRotateVec = new Vector3(titl * (Mathf.Lerp(pitchDownAirCoefficientMin, pitchDownAirCoefficientMax, Mathf.Clamp01(time))) * motorAllMass, 0, 0);
            }
            torQue(motorRotateVec);
        }
    }

    /// <summary>
    /// The bike body gets the full impulse and each hip body the share its mass makes of
    /// motorAllMass, so the rider rotates along with the bike. Nothing happens when any of the
    /// three bodies is missing, as after over.
    /// </summary>
    public void torQue(Vector3 torque)
    {
        if (hipsY.rigidbody != null && hipsZ.rigidbody != null && motorRigidbody != null)
        {
            hipsY.rigidbody.AddTorque(torque / motorAllMass * hipsY.rigidbody.mass, ForceMode.Impulse);
            hipsZ.rigidbody.AddTorque(torque / motorAllMass * hipsZ.rigidbody.mass, ForceMode.Impulse);
            motorRigidbody.AddTorque(torque, ForceMode.Impulse);
        }
    }

    public void flamePush()
    {
		// Pushes along the body's forward with 0.8 of the whole bike's weight; mass 130 and
		// gravity 9.81 give about 1020 N per call.
		motorRigidbody.AddForce(motorRigidbody.transform.forward.normalized * motorAllMass * Mathf.Abs(Physics.gravity.y) * 0.8f, ForceMode.Force);
    }

    /// <summary>
    /// Needs ct_motor, so it must run after createMotor; each effect starts inactive.
    /// </summary>
    public void particleInit()
    {
        //实例化粒子
        motorGas = Func.resourceLoad("Motor/MotorParticle/motorGas");
        motorGas = Instantiate(motorGas) as GameObject;
        motorGas.SetActive(false);
        motorFlamePush = Func.resourceLoad("Motor/MotorParticle/motorFlamePush");
        motorFlamePush = Instantiate(motorFlamePush) as GameObject;
        motorFlamePush.SetActive(false);
        // Both dirt effects are separate instances of the same frontDirt prefab.
        motorBackDirt = Func.resourceLoad("Motor/MotorParticle/frontDirt");
        motorBackDirt = Instantiate(motorBackDirt) as GameObject;
        motorBackDirt.SetActive(false);
        motorFrontDirt = Func.resourceLoad("Motor/MotorParticle/frontDirt");
        motorFrontDirt = Instantiate(motorFrontDirt) as GameObject;
        motorFrontDirt.SetActive(false);
        //寻找粒子的起始点
        foreach (var tran in this.motor.gameObject.GetComponentsInChildren<Transform>())
        {
            BaseParticle particle;
            // Substring match; one exhaust child drives both gas and flame effects. Several
            // matching children add another component each time, and the last one ends up in the
            // field.
            if (tran.name.Contains("exhaust"))
            {
                particle = motorGas.AddComponent<GasParticle>();
                particle.particle = motorGas;
                particle.startTransform = tran;
                this.ct_motor.motorBiker.controler.ct_particle.register(particle, "qiCheWeiQi");
                this.motorGasParticle = particle;


                particle = motorFlamePush.AddComponent<FlushFlameParticle>();
                particle.particle = motorFlamePush;
                particle.startTransform = tran;
                this.ct_motor.motorBiker.controler.ct_particle.register(particle, "qiCheTuijian");
                this.motorFlamePushParticle = particle;
                

            }
            if (tran.name.Contains("BackDirt"))
            {
                particle = motorBackDirt.AddComponent<MotorDirtParticle>();
                particle.particle = motorBackDirt;
                particle.startTransform = tran;
                this.ct_motor.motorBiker.controler.ct_particle.register(particle, "backDirt");
                this.motorBackDirtParticle = particle;
            }
            if (tran.name.Contains("FrontDirt"))
            {
                particle = motorFrontDirt.AddComponent<MotorDirtParticle>();
                particle.particle = motorFrontDirt;
                particle.startTransform = tran;
                this.ct_motor.motorBiker.controler.ct_particle.register(particle, "frontDirt");
                this.motorFrontDirtParticle = particle; 
            }
        }
    }

    /// <summary>
    /// Dirt only shows above 4 units/s along Z and only for a wheel that reports both contact and
    /// ground; small screens skip the effects without stopping running ones.
    /// </summary>
    public void motorWheelRotateParticle()
    {
        if (GameData.isSmallScreen)
            return;
        if (Mathf.Abs(motorRigidbody.velocity.z) > 4)
        {
            if (backWheel.isContact && backWheel.isOnGround)
            {
                motorBackDirtParticle.start();
            }
            else
            {
                motorBackDirtParticle.end();
            }
            if (frontWheel.isContact && frontWheel.isOnGround)
            {
                motorFrontDirtParticle.start();
            }
            else
            {
                motorFrontDirtParticle.end();
            }
        }
        else
        {
            motorBackDirtParticle.end();
            motorFrontDirtParticle.end();
        }
    }

}
