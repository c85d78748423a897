using UnityEngine;

/// <summary>
/// The rider: the model CT_Biker loads onto the bike, the bones of its skeleton ("Bip01", a 3ds Max
/// biped) that CT_BikerAnimation pins to the bike, and its ragdoll for a crash. CT_Biker adds a
/// subclass by type name, then calls loadBiker and handleRagdoll, in that order.
/// </summary>
public abstract class Biker : MonoBehaviour {

	//骨骼名字
	protected const string BONE_PELVIS = GlobalDefine.BASE_JOINT + " Pelvis";
	protected const string BONE_SPINE = GlobalDefine.BASE_JOINT + " Spine";
	protected const string BONE_HEAD = GlobalDefine.BASE_JOINT + " Head";
	protected const string BONE_LEFT_HAND = GlobalDefine.BASE_JOINT + " L Hand";
	protected const string BONE_RIGHT_HAND = GlobalDefine.BASE_JOINT + " R Hand";
	protected const string BONE_LEFT_FOOT = GlobalDefine.BASE_JOINT + " L Foot";
	protected const string BONE_RIGHT_FOOT = GlobalDefine.BASE_JOINT + " R Foot";

	//加载的小人模型
	public GameObject biker;
	// The pelvis: the hips CT_BikerAnimation places on the seat, and the ragdoll's root body.
	public Transform root;
	public Transform head;
	public Transform leftHand;
	public Transform rightHand;
	public Transform leftFoot;
	public Transform rightFoot;
	protected Transform spine;

	/// <summary>
	/// Loads the rider under bikerParent on the "biker" layer, finds its bones and makes a crash
	/// noticed: a DieTrigger on the head and on the body. The rider uses none of curve's curves.
	/// </summary>
	public void loadBiker(GameObject bikerParent, CT_Biker ct_biker, Curve curve)
	{
		biker = Func.resourceLoad(GlobalDefine.LOAD_BIKER_PATH);
		biker = Instantiate(biker) as GameObject;
		// Motor_Biker.phyInit keeps this layer out of the bike's collisions but in the ground's.
		Func.setLayer(biker, "biker");
		biker.transform.parent = bikerParent.transform;
		findBones();
		addDieTrigger(head, ct_biker);
		addDieTrigger(spine, ct_biker);
	}

	/// <summary>
	/// Fills the bone fields from the skeleton under "Bip01". Names must match exactly; a bone
	/// that is missing leaves its field null.
	/// </summary>
	void findBones()
	{
		foreach (Transform bone in Func.getJoint(biker))
		{
			if (bone.name.Equals(BONE_PELVIS)) root = bone;
			if (bone.name.Equals(BONE_SPINE)) spine = bone;
			if (bone.name.Equals(BONE_HEAD)) head = bone;
			if (bone.name.Equals(BONE_LEFT_HAND)) leftHand = bone;
			if (bone.name.Equals(BONE_RIGHT_HAND)) rightHand = bone;
			if (bone.name.Equals(BONE_LEFT_FOOT)) leftFoot = bone;
			if (bone.name.Equals(BONE_RIGHT_FOOT)) rightFoot = bone;
		}
	}

	// Any collision of this bone (the bike's layer is ignored) is a crash: DieTrigger calls breakUp.
	void addDieTrigger(Transform bone, CT_Biker ct_biker)
	{
		if (bone != null)
		{
			DieTrigger dieTrigger = bone.gameObject.AddComponent<DieTrigger>();
			dieTrigger.ct_biker = ct_biker;
		}
	}

	/// <summary>
	/// Sets up the ragdoll switched off: the bones follow CT_BikerAnimation until over.
	/// </summary>
	public abstract void handleRagdoll();

	/// <summary>
	/// The crash: the ragdoll takes over and the rider leaves the bike.
	/// </summary>
	public abstract void over();

	/// <summary>
	/// The ride starts (the bike's first move).
	/// </summary>
	public abstract void startMove();

	/// <summary>
	/// The level is finished.
	/// </summary>
	public abstract void stop();
}
