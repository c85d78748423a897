using UnityEngine;

/// <summary>
/// Base of the NGUI panels: fades every widget under the panel in or out over the fade time.
/// Subclasses keep their own Awake and Start, so the fade runs from Update.
/// </summary>
public class FadeInOrOut : MonoBehaviour {

	public float fadeTime = 0.3f;
	private float fadeStartTime;
	// 1 fading in, -1 fading out, 0 still.
	private int fadeDir;

	public float GetFadeTime(){
		return fadeTime;
	}

	public void FadeIn(){
		fadeDir = 1;
		fadeStartTime = Time.time;
		setAlpha(0f);
	}

	public void FadeOut(){
		fadeDir = -1;
		fadeStartTime = Time.time;
		setAlpha(1f);
	}

	void LateUpdate(){
		if(fadeDir == 0){
			return;
		}
		float t = Mathf.Clamp01((Time.time - fadeStartTime) / fadeTime);
		setAlpha(fadeDir == 1 ? t : 1f - t);
		if(t >= 1f){
			fadeDir = 0;
		}
	}

	private void setAlpha(float alpha){
		foreach(UIWidget widget in GetComponentsInChildren<UIWidget>()){
			widget.alpha = alpha;
		}
	}
}
