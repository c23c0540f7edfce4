/*
 * Player profile and the coin balance behind IBalance. Every coin change goes through the Coins
 * setter, which raises CHANGE_COINS with the new total so that views such as CoinsView follow
 * along. The constructor subscribes to OPEN_GAMES and SUCCESS_BUY on the global event bus, and
 * ClearUser unsubscribes both.
 */
using UnityEngine;
using System.Collections.Generic;

public class UserInfo : IBalance
{
	private int _countLoginDemo = 0;
	private int _countLoginCasino = 0;
	private int _countLoginThisDay = 0;

	private int _currentDayOfYear = 0;

	private string _installDate = string.Empty;
	private int _coins = 10000;
	
	/// <summary>
	/// Ids of unlocked games; GamesView.Start unlocks the matching tiles from this list.
	/// </summary>
	private List<int> _openGamesIds = new List<int>();

    private int _timeClickBonus = -1;
    private bool _soundState = true;

	private string _registerURL = string.Empty;

	public string InstallDate
	{
		get
		{
			return _installDate;
		}
		set
		{
			_installDate = value;
		}
	}

	public int Coins
	{
		get
		{
			return _coins;
		}
		set
		{
			_coins = value;
			GameEvents.Dispatch(GameEvents.CHANGE_COINS, _coins);
		}
	}
	
	public List<int> OpenGamesIds
	{
		get
		{
			return _openGamesIds;
		}
		set
		{
			_openGamesIds = value;
		}
	}

	public int CountLoginDemo
	{
		get
		{
			return _countLoginDemo;
		}
		set
		{
			_countLoginDemo = value;
		}
	}

	public int CountLoginCasino
	{
		get
		{
			return _countLoginCasino;
		}
		set
		{
			_countLoginCasino = value;
		}
	}

	public int CountLoginThisDay
	{
		get
		{
			return _countLoginThisDay;
		}
		set
		{
			_countLoginThisDay = value;
		}
	}

	public int CurrentDayOfYear
	{
		get
		{
			return _currentDayOfYear;
		}
		set
		{
			_currentDayOfYear = value;
		}
	}

    public int TimeClickBonus
    {
        get
        {
            return _timeClickBonus;
        }
        set
        {
            _timeClickBonus = value;
        }
    }

    public bool SoundState
    {
        get
        {
            return _soundState;
        }
        set
        {
            _soundState = value;
        }
    }

	public string RegisterURL
	{
		get
		{
			return _registerURL;
		}
		set
		{
			_registerURL = value;
		}
	}
	
	
	public UserInfo()
	{
		Debug.LogError("create user");
		GameEvents.addListener(GameEvents.OPEN_GAMES, OpenGames);
		GameEvents.addListener(GameEvents.SUCCESS_BUY, AddCoins);
	}
	
	public void ClearUser()
	{
		GameEvents.removeListener(GameEvents.SUCCESS_BUY, AddCoins);
		GameEvents.removeListener(GameEvents.OPEN_GAMES, OpenGames);
	}
	
	public int GetBalance () 
	{
		return Coins;
	}
	
	public void AddBalance (int count) 
	{
		// Negative counts subtract; SyncManager checks the balance before passing one.
		Coins += count;
	}
	
	public void SetBalance (int count)
	{
		Coins = count;
	}
	
	private void AddCoins(object data)
	{
		// Each SUCCESS_BUY adds a fixed 10000 coins, whatever its payload.
		Coins+= 10000;
	}
	
	private void OpenGames(object info)
	{
		int id = (int)info;
		
		// Duplicate ids are ignored; for example, two OPEN_GAMES events with id 3 store 3 once.
		if(!OpenGamesIds.Contains(id))
			OpenGamesIds.Add(id);
	}
}
