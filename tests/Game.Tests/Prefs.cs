using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test keeps its PlayerPrefs in a fresh file of its own.</summary>
public abstract class PrefsTest
{
	protected PrefsTest()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "prefs-" + System.Guid.NewGuid().ToString("N") + ".txt");
	}
}
