using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One build of the example, started afresh with the scripts' shared state cleared; keeps what the
/// scripts print.
/// </summary>
public sealed class Game
{
	readonly StringWriter log = new StringWriter();
	readonly Host host;

	public Game(bool dino = false)
	{
		Console.SetOut(log);
		LevelSelection.clickedLevel = 1;
		LevelSelection.unlockLevels = 1;
		levelScript.currentTarget = 0;
		levelComplete.fromLevelComplete = false;
		camAnimScript.bgPlaying = false;
		Loading.levelName = "";
		timerClass.minuteRemaining = 0;
		timerClass.timeRemaining = 0;
		TestTimer.time1 = 0;
		SelectLevel.LevelNum = 1;
		SelectGun.UnlockGuns = new bool[5];
		Menu.Money = Menu.TotalScore = Menu.HeadScore = 0;
		FPSInputController.Gamepause = false;
		UnityEngine.Random.InitState(7);
		host = new Host(dino);
	}

	public string Log { get { return log.ToString(); } }

	public Game Run(params string[] lines)
	{
		foreach (string line in lines) host.Run(line);
		return this;
	}

	/// <summary>Runs frames until the scene that a script asked for has opened.</summary>
	public Game Settle() { return Run("wait 0.1"); }

	public static string Text(string name) { return GameObject.Find(name).guiText.text; }
	public static bool Shown(string name) { return GameObject.Find(name) != null; }
	public static T Script<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Scene { get { return Application.loadedLevelName; } }
}
