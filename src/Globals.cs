/*
 * Holds static shared settings: the loaded Config, the lobby scene to return to, and the config
 * URL read from IdsSetting.
 */
using System;
using UnityEngine;

public class Globals
{
	private static Config _config = null;

	public static Scenes CurrentLobby = Scenes.loader2;

	public static Config config
	{
		get
		{
			return Globals._config;
		}
	}

	public static string CONFIG_URL
	{
		get
		{
			return IdsSetting.Instance.GameConfig;
		}
	}

	/// <summary>
	/// Untyped arrays of five ints followed by a Vector2, so a reader must cast each element by its
	/// position.
	/// </summary>
	public static object[] LandscapeConfig = new object[]
	{
		3,
		130,
		190,
		230,
		-230,
		new Vector2(215f, 200f)
	};

	public static object[] PortraitConfig = new object[]
	{
		2,
		120,
		220,
		340,
		-170,
		new Vector2(290f, 290f)
	};

	public static int GetUnixTime()
	{
		return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
	}

	public static void SetConfig(Config con)
	{
		Globals._config = con;
	}
}
