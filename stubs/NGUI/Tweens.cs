// Replacement for the NGUI widgets (stand-in): UITweener, a tween that runs over its duration in Update and then disables itself.
using UnityEngine;

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	float factor;

	void Update()
	{
		factor += duration > 0f ? Time.deltaTime / duration : 1f;
		if (factor >= 1f) { factor = 1f; enabled = false; }
	}

	public void ResetToBeginning() { factor = 0f; }
	public void PlayForward() { enabled = true; }
}
