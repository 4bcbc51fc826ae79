using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene of the start (example/) in a fresh world and drives it with the start's own commands.
public static class Play
{
	public static void Load(string scene)
	{
		Scenes.RegisterAll();
		Host.Reset();
		Host.LoadScene(scene);
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Runner.RunCommand(command);
		}
	}

	public static bool Printed(string line)
	{
		// Lines are read under Host.Lines' lock because lines also arrive from a thread-pool
		// thread.
		lock (Host.Lines)
		{
			return Host.Lines.Contains(line);
		}
	}

	public static int Count(string line)
	{
		lock (Host.Lines)
		{
			return Host.Lines.Count(l => l == line);
		}
	}

	public static void NoErrors()
	{
		lock (Host.Lines)
		{
			Assert.DoesNotContain(Host.Lines, l => l.StartsWith("error"));
		}
	}
}
