using UnityEngine;

/// <summary>
/// A box trigger in the level that fires trigger() when the bike's "motor" colliders enter it.
/// isUse is cleared by destoryTrigger, so a trigger fires only once.
/// </summary>
public abstract class BaseTrigger : MonoBehaviour
{
	public CT_Game ct_game;

	//触发器是否可用
	public bool isUse = true;

	public abstract void trigger();

	/// <summary>
	/// Places the trigger at position with the shape of the object it was made from (a box
	/// collider, set as trigger; one is added if the object has none).
	/// </summary>
	public void createTrigger(Vector3 position)
	{
		Collider box = collider;
		if (box == null)
		{
			box = gameObject.AddComponent<BoxCollider>();
		}
		box.isTrigger = true;
		transform.position = position;
		isUse = true;
	}

	/// <summary>
	/// As above, stretched vertically from position.y + min to position.y + max, so the bike meets
	/// it at any height: -100 and 100 give a box 200 high centred on the position.
	/// </summary>
	public void createTrigger(Vector3 position, float min, float max)
	{
		createTrigger(position);
		transform.localScale = new Vector3(transform.localScale.x, max - min, transform.localScale.z);
		transform.position = position + new Vector3(0, (min + max) / 2f, 0);
	}

	/// <summary>
	/// Used up: it no longer fires, and its object goes at the end of the frame.
	/// </summary>
	public void destoryTrigger()
	{
		isUse = false;
		Destroy(gameObject);
	}
}
