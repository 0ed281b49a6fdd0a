using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine stand-in is static: the tests run one at a time, each from fresh PlayerPrefs, running
// time and a 1280x800 screen, and build level2 through Level as the start does.
public abstract class LevelTest
{
	protected readonly StringWriter log = new StringWriter();

	protected LevelTest()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Screen.width = 1280;
		Screen.height = 800;
	}

	protected static void Frames(int count)
	{
		for (; count > 0; count--) Engine.Frame();
	}
}
