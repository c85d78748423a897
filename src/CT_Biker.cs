/*
 * Loads the chosen rider onto the motorcycle and hands its limb transforms to the animation
 * controller. init depends on its order: the name table must be filled before a component is added
 * by name, and the rider must be loaded before the ragdoll and limbs read its parts. reset removes
 * the component by looking up the same GameData.bikerIndex, so that index must not change between
 * init and reset.
 */
using UnityEngine;

public class CT_Biker : MonoBehaviour {
    public GameObject biker;
    public Biker myBiker;
    public GameObject bikerParent;
    public Motor_Biker motorBiker;
    public string[] bikerList = new string[AdjustData.BIKE_ALL_NUMBER];



    public void init()
    {
        listInit();
        chooseBiker();
        myBiker.loadBiker(bikerParent, this,motorBiker.controler.curve);
        myBiker.handleRagdoll();
        limbsInit();
    }

    public void chooseBiker()
    {
        // Adds the component by its type name, so each table entry must name a Biker subclass.
        myBiker = biker.AddComponent(bikerList[GameData.bikerIndex]) as Biker;
    }

    public void listInit()
    {
        // Only index 0 is filled, so any other bikerIndex yields a null name.
        bikerList[0] = "BaseBiker";
    }

    public void stop()
    {

    }

    public void limbsInit()
    {
        motorBiker.controler.ct_bikerAnimation.myBiker = myBiker;

        motorBiker.controler.ct_bikerAnimation.leftFoot = myBiker.leftFoot;
        motorBiker.controler.ct_bikerAnimation.leftHand = myBiker.leftHand;
        motorBiker.controler.ct_bikerAnimation.rightFoot = myBiker.rightFoot;
        motorBiker.controler.ct_bikerAnimation.rightHand = myBiker.rightHand;

        motorBiker.controler.ct_bikerAnimation.hips = myBiker.root;
        motorBiker.controler.ct_bikerAnimation.head = myBiker.head;
    }


	public void reset()
	{
        GameObject.DestroyImmediate(myBiker.biker);
        GameObject.DestroyImmediate(biker.GetComponent(bikerList[GameData.bikerIndex]));
	}

	
}
