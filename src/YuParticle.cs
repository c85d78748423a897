using UnityEngine;

/// <summary>
/// Rain that follows startTransform at a fixed offset while running, as SnowParticle does for snow.
/// </summary>
public class YuParticle : BaseParticle
{
	//相对起始点的偏移
	Vector3 position = new Vector3(-5f, 4f, 2f);

	public override void end()
	{
		isStart = false;
		gameObject.active = false;
	}

	void Update()
	{
		if (isStart)
		{
			gameObject.transform.position = startTransform.position + position;
		}
	}

	public override void start()
	{
		if (DebugGame.isParticleSystemHave)
		{
			isStart = true;
			gameObject.active = true;
			gameObject.transform.position = startTransform.position + position;
		}
	}
}
