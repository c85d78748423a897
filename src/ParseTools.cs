using UnityEngine;

public partial class ParseTools : MonoBehaviour {
	
	
	/// <summary>
	/// float.Parse uses the current culture and throws on null or malformed text.
	/// </summary>
	public static float parse(string s){
		float result = float.Parse(s);
		return result;
	}
	
}
