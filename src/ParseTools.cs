using UnityEngine;

public partial class ParseTools : MonoBehaviour {
	
	
	/// <summary>
	/// Reads a dot as the decimal point whatever the culture; throws on null or malformed text.
	/// </summary>
	public static float parse(string s){
		return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
	}
	
}
