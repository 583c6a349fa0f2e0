using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the game as the start runs it: a fresh launch, then the start's commands.</summary>
static class Game
{
	static readonly List<string> lines = new List<string>();

	public static void Launch()
	{
		Scenes.Install();
		Host.Reset();
		lines.Clear();
		Host.Output = lines.Add;
		cycleselection.count = 0;
		GameMenu.Level = 0;
		GameMenu.Cycle = 0;
		GamePlay.isnext = false;
	}

	/// <summary>A fresh launch straight into a scene, run for a frame or so.</summary>
	public static void Open(int scene)
	{
		Launch();
		Run("load " + scene, "wait 0.1");
	}

	/// <summary>The lines that the commands print.</summary>
	public static List<string> Run(params string[] commands)
	{
		int from = lines.Count;
		foreach (string command in commands)
		{
			Program.Run(command);
		}
		return lines.Skip(from).ToList();
	}

	public static string Show(string name)
	{
		return Run("show " + name).Last();
	}
}
