/*
 * Provides an empty init hook that FileData.init calls.
 */
using UnityEngine;

public class Fog : MonoBehaviour {
	public static void init() {
	}
}
