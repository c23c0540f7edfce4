using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the host's scenes and plays it by the host's commands.
/// </summary>
public static class Play
{
	public static StringWriter Log;

	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".json"));
	}

	public static UserInfo User
	{
		get { return GameCore.Instance.User; }
	}

	public static Slot Slot
	{
		get { return UnityEngine.Object.FindObjectOfType<Slot>(); }
	}

	/// <summary>
	/// A new start in this process: the last run's objects go, the statics the game keeps for its whole
	/// life are reset, and the saved prefs are read from the file again, or dropped when fresh.
	/// </summary>
	public static void Boot(bool fresh = true)
	{
		Engine.Reset();
		Static(typeof(GameEvents), "eventsList", new Dictionary<string, GameEvents.EventData>());
		Static(typeof(Slot), "OnAllWinsComputed", null);
		Static(typeof(Slot), "OnLineWinDisplayed", null);
		Static(typeof(PlayerPrefs), "store", null);
		UTimer.timers.Clear();
		EventsManager.BonusTimer = null;
		GamesView.moving = false;
		IAPButton.storePays = false;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Screen.width = 1080;
		Screen.height = 1920;
		if (fresh)
		{
			PlayerPrefs.DeleteAll();
		}
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Log = new StringWriter();
		Console.SetOut(Log);
		GameHost.Start(null);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			GameHost.Command(command);
		}
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	public static string Sprite(string name)
	{
		Sprite sprite = GameObject.Find(name).GetComponent<SpriteRenderer>().sprite;
		return (sprite == null) ? null : sprite.name;
	}

	public static string[] Lines()
	{
		return Log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	public static void Static(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, value);
	}

	public static void Field(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	/// <summary>
	/// Spins in the slot until a spin wins; returns the win shown.
	/// </summary>
	public static int SpinToWin()
	{
		for (int i = 0; i < 200; i++)
		{
			Do("tap btnSpin", "wait 2");
			if (Slot.state == SlotState.playingwins)
			{
				return int.Parse(Text("txtWin").Substring("WIN : ".Length));
			}
		}
		throw new Exception("no win in 200 spins");
	}

	/// <summary>
	/// Seeds Random so that the next gamble draw is the last right guess, 29, or the first wrong one, 30.
	/// </summary>
	public static void NextGamble(bool right)
	{
		for (int seed = 0; ; seed++)
		{
			UnityEngine.Random.InitState(seed);
			if (UnityEngine.Random.Range(0, 100) == (right ? 29 : 30))
			{
				UnityEngine.Random.InitState(seed);
				return;
			}
		}
	}
}
