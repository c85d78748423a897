/*
 * Spins its object about its local up axis at 10 degrees per second.
 */
using UnityEngine;

public class StarLightRotate:MonoBehaviour
{
    void Update()
    {
        transform.Rotate(Vector3.up, 10f * Time.deltaTime);
    }
}
