// The start: a console program that does Unity's part for the game's scripts. It starts the game at scene 0,
// then reads one command a line (tap, press, release, key, touch, wait, quit) and prints what the screen shows.
using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Console.Write(Host.Start());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			string screen = Host.Run(line);
			if (screen == null) break;
			Console.Write(screen);
		}
		UnityEngine.PlayerPrefs.Save();
		return 0;
	}
}
