using UnityEngine;

public class MainFanRotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Spins 300 degrees per second about local z, independent of frame rate.
        transform.Rotate(Vector3.forward, 300 * Time.deltaTime);
	}
}
