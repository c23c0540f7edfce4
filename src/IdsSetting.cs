/*
 * Exposes project settings stored as a ScriptableObject asset named IdsSetting in a Resources
 * folder: a daily-bonus time and two strings, one of which Globals uses as the config URL.
 * Instance loads the asset once and caches it.
 */
using System;
using UnityEngine;

public class IdsSetting : ScriptableObject
{
	private const string APSettingsAssetName = "IdsSetting";

	private const string cbSettingsPath = "Resources";

	private const string cbSettingsAssetExtension = ".asset";

	private static IdsSetting instance;

	[SerializeField]
	private DateTimeCustom _time;

	[SerializeField]
	private string _YandexMetrics = string.Empty;

	[SerializeField]
	private string _GameConfig = string.Empty;

	public static IdsSetting Instance
	{
		get
		{
			if (IdsSetting.instance == null)
			{
				IdsSetting.instance = (Resources.Load(IdsSetting.APSettingsAssetName) as IdsSetting);
				if (IdsSetting.instance == null)
				{
					// Without the asset, an in-memory instance is used whose strings are empty and
					// whose time field keeps its default.
					IdsSetting.instance = ScriptableObject.CreateInstance<IdsSetting>();
				}
			}
			return IdsSetting.instance;
		}
	}

	public string YandexMetrics
	{
		get
		{
			// Trimmed on every read, so leading or trailing whitespace in the stored value never
			// reaches callers.
			return this._YandexMetrics.Trim();
		}
	}

	public string GameConfig
	{
		get
		{
			return this._GameConfig.Trim();
		}
	}

	public DateTimeCustom DailyBonus
	{
		get
		{
			return this._time;
		}
	}

	private static void DirtyEditor()
	{
	}
}
