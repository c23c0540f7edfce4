/*
 * Provides a static string-keyed event bus. Listeners register a handler per event name, and
 * Dispatch calls them synchronously, in order of registration, with one untyped data argument.
 * Dispatching a name that has never been registered does nothing.
 */
using System.Collections.Generic;

public class GameEvents
{
	public delegate void EventData(object data);

	private static GameEvents.EventData emptyHandler;

	public static string ORIENTATION_CHANGE = "ORIENTATION_CHANGE";

	public static string CHANGE_COINS = "CHANGE_COINS";

	public static string START_PURCHASE = "START_PURCHASE";

	public static string SUCCESS_BUY = "SUCCESS_BUY";

	public static string OPEN_GAMES = "OPEN_GAMES";

	public static string LOAD_MAIN_CONFIG = "LOAD_MAIN_CONFIG";

	public static string GAMESTATE_CHANGE = "GAMESTATE_CHANGE";

	public static string SUCCESS_VALIDATION = "SUCCESS_VALIDATION";

	public static string CLICK_BONUS = "CLICK_BONUS";

	public static string RESPAWN_BONUS = "RESPAWN_BONUS";

	public static string CHANGE_URL = "CHANGE_URL";

	public static string BONUS_SET_TIMER = "BONUS_SET_TIMER";

	public static string UNLOCK_GAME = "UNLOCK_GAME";

	private static Dictionary<string, GameEvents.EventData> eventsList = new Dictionary<string, GameEvents.EventData>();

	public static void addListener(string eventName, GameEvents.EventData handler)
	{
		if (GameEvents.eventsList.ContainsKey(eventName))
		{
			// Adding the same handler twice makes it run twice per dispatch, and each removal
			// takes out one copy.
			GameEvents.eventsList[eventName] += handler;
		}
		else
		{
			if (GameEvents.emptyHandler == null)
			{
				// One shared no-op delegate is created lazily and placed first in every new entry.
				// Removing all real handlers leaves it behind, so Dispatch never invokes a null
				// delegate.
				GameEvents.emptyHandler = delegate(object data)
				{
				};
			}
			GameEvents.eventsList.Add(eventName, GameEvents.emptyHandler + handler);
		}
	}

	public static void removeListener(string eventName, GameEvents.EventData handler)
	{
		if (GameEvents.eventsList.ContainsKey(eventName))
		{
			GameEvents.eventsList[eventName] -= handler;
		}
	}

	public static void Dispatch(string eventName, object data)
	{
		if (GameEvents.eventsList.ContainsKey(eventName))
		{
			GameEvents.eventsList[eventName](data);
		}
	}
}
