using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Fetches the main config and announces it with LOAD_MAIN_CONFIG. The load runs as a coroutine on
/// GameCore, so the dispatch comes after EventsManager.Initialization has added its listener.
/// </summary>
public class BotValidation
{
	public void Initialization()
	{
		this.GetConfig(null);
	}

	public void GetConfig(Action callback)
	{
		GameCore.Instance.StartCoroutine(this.LoadConfig(callback));
	}

	/// <summary>
	/// A failed load logs the error and changes nothing.
	/// </summary>
	private IEnumerator LoadConfig(Action callback)
	{
		WWW www = new WWW(Globals.CONFIG_URL);
		yield return www;
		if (www.error != null)
		{
			Debug.LogError("[BotValidation] " + www.error);
			yield break;
		}
		Config config = JsonUtility.FromJson<Config>(www.text);
		Globals.SetConfig(config);
		GameEvents.Dispatch(GameEvents.LOAD_MAIN_CONFIG, config);
		if (callback != null)
		{
			callback();
		}
	}
}
