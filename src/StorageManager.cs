/*
 * Loads and saves one UserInfo through PlayerPrefs. LoadUserInfo starts from a fresh UserInfo and
 * passes each current value as the default, so a missing key leaves that value unchanged.
 * SaveUserInfo writes the same keys back. Neither method calls PlayerPrefs.Save, so both act only
 * on the in-memory store.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every UserInfo property under its own PlayerPrefs key; the open game ids are one
/// comma-separated string. With nothing saved, the user keeps its defaults.
/// </summary>
public class StorageManager
{
	public static UserInfo LoadUserInfo()
	{
		UserInfo user = new UserInfo();
		user.Coins = PlayerPrefs.GetInt("Coins", user.Coins);
		user.CountLoginDemo = PlayerPrefs.GetInt("CountLoginDemo", user.CountLoginDemo);
		user.CountLoginCasino = PlayerPrefs.GetInt("CountLoginCasino", user.CountLoginCasino);
		user.CountLoginThisDay = PlayerPrefs.GetInt("CountLoginThisDay", user.CountLoginThisDay);
		user.CurrentDayOfYear = PlayerPrefs.GetInt("CurrentDayOfYear", user.CurrentDayOfYear);
		user.TimeClickBonus = PlayerPrefs.GetInt("TimeClickBonus", user.TimeClickBonus);
		// SoundState is stored as int 1 or 0; any stored value other than 1 reads as false.
		user.SoundState = PlayerPrefs.GetInt("SoundState", user.SoundState ? 1 : 0) == 1;
		user.InstallDate = PlayerPrefs.GetString("InstallDate", user.InstallDate);
		user.RegisterURL = PlayerPrefs.GetString("RegisterURL", user.RegisterURL);
		string ids = PlayerPrefs.GetString("OpenGamesIds", string.Empty);
		if (ids != string.Empty)
		{
			// "1,3" becomes [1, 3]; int.Parse throws if any piece is not a number.
			user.OpenGamesIds = new List<int>(Array.ConvertAll(ids.Split(','), int.Parse));
		}
		return user;
	}

	public static void SaveUserInfo(UserInfo user)
	{
		PlayerPrefs.SetInt("Coins", user.Coins);
		PlayerPrefs.SetInt("CountLoginDemo", user.CountLoginDemo);
		PlayerPrefs.SetInt("CountLoginCasino", user.CountLoginCasino);
		PlayerPrefs.SetInt("CountLoginThisDay", user.CountLoginThisDay);
		PlayerPrefs.SetInt("CurrentDayOfYear", user.CurrentDayOfYear);
		PlayerPrefs.SetInt("TimeClickBonus", user.TimeClickBonus);
		PlayerPrefs.SetInt("SoundState", user.SoundState ? 1 : 0);
		PlayerPrefs.SetString("InstallDate", user.InstallDate);
		PlayerPrefs.SetString("RegisterURL", user.RegisterURL);
		// string.Join on an empty list writes an empty string, which LoadUserInfo reads back as no
		// saved ids.
		PlayerPrefs.SetString("OpenGamesIds", string.Join(",", user.OpenGamesIds));
	}
}
