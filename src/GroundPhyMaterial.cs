/*
 * Shared static defaults for ground friction, bounce and combine modes.
 */
using UnityEngine;

public class GroundPhyMaterial
{
	public static float base_friction=0.3f;
	public static float base_bounce;
	public static int friction_combine=1;
	public static int bounce_combine=1;
}
