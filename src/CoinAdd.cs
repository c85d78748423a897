using UnityEngine;

/// <summary>
/// Counts the displayed coin total up in about ten frames.
/// </summary>
public class CoinAdd : ChildNode
{
	public GUIText coin;
	
	public int getCount;
	
	public int everyFrameAdd;
	
	public int addCount;
	
	public int frameComplete = 10;
	
	new void Update()
	{
		if(isStart)
		{
			
			addCount += everyFrameAdd;
			
			if(addCount > getCount)
			{
				addCount = getCount;
				
				isEnd = false;
				isStart = false;
				
			}
			
			coin.text = "coin:" + addCount;
		}
	}
	
	public override void start()
	{
		isStart = true;
		// At least 1 a frame, so a total below 10 is still reached and the counter stops.
		everyFrameAdd = getCount < 10 ? 1 : getCount / 10;
	}
	
	public override bool checkIsEnd()
	{
		return true;
	}
}
