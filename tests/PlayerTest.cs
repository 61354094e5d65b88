// Drives the console player as a person would, through its typed commands, and reads what it
// printed and what the scene holds.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class PlayerTest
{
	static bool started;

	protected PlayerTest()
	{
		if (!started)
		{
			Engine.output = null;
			Player.Start();
			started = true;
		}
		Engine.quit = false;
		Screen.SetResolution(800, 480, true);
	}

	// Runs the commands and returns what they printed, a line each.
	protected static string[] Run(params string[] lines)
	{
		int from = Engine.log.Count;
		foreach (string line in lines)
			Player.Run(line);
		return Engine.log.Skip(from).ToArray();
	}

	protected static T Get<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
