/*
 * Holds one-slot far and near lightmap arrays; lightMappingStart, called during game setup,
 * performs no work.
 */
using UnityEngine;

public class CT_LightMapping : MonoBehaviour
{
	public Texture2D tmp1, tmp2;
		
	public Texture2D[] lightMapFar = new Texture2D[count];

	public Texture2D[] lightMapNear = new Texture2D[count];

	const int count = 1;
	
	public void lightMappingStart ()
	{
		
	}
}
