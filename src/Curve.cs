/*
 * Holds animation curves assigned in the inspector for other components to sample; it has no
 * behaviour of its own.
 */
using UnityEngine;

public class Curve : MonoBehaviour {
	
	public AnimationCurve stabiltyCurve1; 
	public AnimationCurve stabiltyCurve2;
	public AnimationCurve stabiltyCurve3;
	
	public AnimationCurve flushPushCuve;  //力的标志出现时的效果
	public AnimationCurve titleCuve;   //Title动画
	public AnimationCurve chooseLevelCurve;  //选择关卡界面动画
	public AnimationCurve garageCameraMoveCurve; //车库相机移动动画
}
