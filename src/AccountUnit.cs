using UnityEngine;

/// <summary>
/// One row of the result screen's account list: the coins earned and what they were earned for.
/// </summary>
public class AccountUnit : MonoBehaviour {
	public UILabel destribe;
	public UILabel text;
}
