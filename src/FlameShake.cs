/*
 * Jitters the object's local position around where it stood when startShake ran. Each segment
 * picks a random y/z offset up to bounds in one of four quadrants and lerps to it over 1/60 to
 * 1/30 second, then picks again. endShake and reset only stop the motion, leaving the object
 * wherever it is.
 */
using UnityEngine;

public class FlameShake : MonoBehaviour {
	// 位移的最小时间
	private float allTimeMin = 1 / 60.0f;
	// 位移的最大时间
	private float allTimeMax = 1 / 30.0f;
	// 振幅
	private float bounds = 0.05f;
	
	// 正常位移
	private Vector3 oldPosition;
	// 位移中的位置
	private Vector3 nowPosition;
	// 位移后的位置
	private Vector3 goalPosition;
	
	// 总时间
	private float allTime;
	// 开始时间
	private float startTime;
	private int count;
	
	// 是否需要位移
	public bool isShake;
	// 是否走随机过程
	public bool isRandom;
	
	/// <summary>
	/// 结束位移
	/// </summary>
	public void endShake() {
		isShake = false;
	}
	
	public void reset() {
		isShake = false;
	}
	
	/// <summary>
	/// 启动位移
	/// </summary>
	public void startShake() {
		oldPosition = transform.localPosition;
		isShake = true;
		isRandom = true;
		count = 0;
	}
	
	void Update () {
		if(isShake) {
			if(isRandom) {
				float pointY = 0.0f;
				float pointZ = 0.0f;
				
				// Random.Range with ints excludes the upper bound, so count is 0 to 3, one value
				// per quadrant.
				count = Random.Range(0, 4);
				if(count == 0) {
					pointY = Random.Range(0, bounds);
					pointZ = Random.Range(0, bounds);
				} else if(count == 1) {
					pointY = Random.Range(-bounds, 0);
					pointZ = Random.Range(-bounds, 0);
				} else if(count == 2) {
					pointY = Random.Range(-bounds, 0);
					pointZ = Random.Range(0, bounds);
				} else {
					pointY = Random.Range(0, bounds);
					pointZ = Random.Range(-bounds, 0);
				}
				
				allTime = Random.Range(allTimeMin, allTimeMax);
				goalPosition = new Vector3(0.0f, pointY, pointZ) + oldPosition;
				// Each segment starts from the current position rather than oldPosition, so the
				// motion stays continuous.
				nowPosition = transform.localPosition;
				
				isRandom = false;
				startTime = Time.time;
			} else {
				if(Time.time - startTime >= allTime) {
					isRandom = true;
				}
				// On the last frame t exceeds 1, but Vector3.Lerp clamps t, so the object lands
				// exactly on goalPosition.
				transform.localPosition = Vector3.Lerp(nowPosition, goalPosition, (Time.time - startTime) / allTime);
			}
		}
	}
}
