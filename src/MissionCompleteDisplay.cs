/*
 * Makes a GUI text pulse by cycling its alpha once each second.
 */
using UnityEngine;

public class MissionCompleteDisplay : MonoBehaviour
{
	float startTime;
	Color color;
	
	void Start()
	{
		startTime = Time.time;
		color = guiText.material.color;
	}
	void Update()
	{
		// re is the fractional part of the elapsed seconds, so at 2.25 seconds re is 0.25 and the
		// alpha is 0.5. The alpha runs 1 to 0 to 1.
		float re = Time.time - startTime - (int)(Time.time - startTime);
		
		guiText.material.color = new Color(color.r, color.g, color.b, Mathf.Abs(re - 0.5f) * 2);
	}
}
