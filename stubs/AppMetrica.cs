// Stand-in for the AppMetrica analytics plug-in: prints each reported event instead of sending it.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AppMetrica
{
	public static readonly AppMetrica Instance = new AppMetrica();

	public void ReportEvent(string message, Hashtable parameters)
	{
		List<string> pairs = new List<string>();
		foreach (DictionaryEntry entry in parameters)
		{
			pairs.Add(entry.Key + "=" + entry.Value);
		}
		pairs.Sort();
		Debug.Log("[AppMetrica] " + message + " " + string.Join(" ", pairs));
	}
}
