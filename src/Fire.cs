/*
 * Holds a Controler and a CT_Motor reference, with no behavior.
 */
using UnityEngine;

public class Fire : MonoBehaviour {
	public Controler controler;
	public CT_Motor ct_motor;
}
