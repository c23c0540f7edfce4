using UnityEngine;

/// <summary>
/// Resources.Load paths, relative to a Resources folder and without file extension.
/// </summary>
public class Paths {
	
	public const string TOP_VIEW_IPHONE = "Prefabs/TopViewiPhone";
	public const string TOP_VIEW_IPAD = "Prefabs/TopViewiPad";
	
	public const string BOT_VIEW_IPHONE = "Prefabs/BotViewiPhone";
	public const string BOT_VIEW_IPAD = "Prefabs/BotViewiPad";
	
	public const string PathPrefabs = "Prefabs/";
	public const string WEB_VIEW_PREFAB = "WebViewPref";
	public const string UNI_WEB_PREFAB = "UniWebViewObject";

	public const string NO_INTERNET_PREFAB = "Prefabs/NoInternet";
}
