using System;

/// <summary>
/// Main config, filled by JsonUtility from the text fetched from Globals.CONFIG_URL.
/// </summary>
[Serializable]
public class Config
{
	public bool isDemo;

	public string redirect;
}
