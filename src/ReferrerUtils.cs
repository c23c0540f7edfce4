using System.Collections;
using UnityEngine;

public class ReferrerUtils
{
	/// <summary>
	/// Once per install, keeps the link the app was opened with and reports it when there is one.
	/// </summary>
	public static void Initialization()
	{
		if (PlayerPrefs.HasKey("referrer"))
		{
			return;
		}
		string referrer = Application.absoluteURL;
		PlayerPrefs.SetString("referrer", referrer);
		if (referrer != string.Empty)
		{
			Hashtable eventAttrib = new Hashtable();
			eventAttrib.Add("referrer", referrer);
			AppMetrica.Instance.ReportEvent("referrer", eventAttrib);
		}
	}
}
