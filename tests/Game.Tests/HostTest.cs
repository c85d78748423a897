using System.Linq;
using UnityEngine;

/// <summary>A player's session in the start program: a fresh start of the app on the test's own PlayerPrefs.</summary>
public abstract class HostTest : PrefsTest
{
	protected string screen;

	protected void Start()
	{
		GameData.isToGarage = GameData.isToLevel = GameData.isToLimit = GameData.isTeach = GameData.isPlay = false;
		GameData.checkPointIndex = GameData.isRestartScene = GameData.bigMapIndex = 0;
		GamingStorageData.reset();
		Time.timeScale = 1f;
		screen = Host.Start();
	}

	protected string Run(params string[] lines)
	{
		foreach (var line in lines) screen = Host.Run(line);
		return screen;
	}

	protected static GameObject Shown(string name)
	{
		return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	}
}
