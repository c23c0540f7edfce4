using System;
using UnityEngine;

/// <summary>
/// Lives in the first scene. Init turns true and Initialization is raised once, when the first
/// checker has started.
/// </summary>
public class InternetChecker : MonoBehaviour
{
	public static bool Init;

	public static event Action Initialization;

	private void Start()
	{
		if (InternetChecker.Init)
		{
			return;
		}
		InternetChecker.Init = true;
		if (InternetChecker.Initialization != null)
		{
			InternetChecker.Initialization();
		}
	}

	public static bool IsInternet()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
