/*
 * Keeps a single GameCore alive across scenes that owns the user profile, tracks screen
 * orientation and starts shared services. The first instance to run Start becomes Instance and is
 * kept on scene loads, and any later copy destroys its own object. Services start only once
 * InternetChecker reports ready. The profile is saved when the app pauses or quits.
 */
using UnityEngine;

public class GameCore : MonoBehaviour
{
	private UserInfo _userInfo;

	private BotValidation botValidator = new BotValidation();

	private WebViewManager webViewManager = new WebViewManager();

	private bool initialization;

	private static StateGame _stateGame = StateGame.Lobby;

	private Vector2 currentSizeScreen;

	private ScreenState _screenState;

	private static GameCore _instance;

	public WebViewManager WebManager
	{
		get
		{
			return this.webViewManager;
		}
	}

	/// <summary>
	/// Loads the profile on first read and passes it to SyncManager once. Later reads return the
	/// cached object, so whichever caller reads User first triggers the load.
	/// </summary>
	public UserInfo User
	{
		get
		{
			if (this._userInfo == null)
			{
				this._userInfo = StorageManager.LoadUserInfo();
				SyncManager.Initialization(this._userInfo);
			}
			return this._userInfo;
		}
	}

	/// <summary>
	/// Static, so the state outlives any one GameCore. Every assignment is broadcast, even one that
	/// repeats the current value.
	/// </summary>
	public static StateGame stateGame
	{
		get
		{
			return GameCore._stateGame;
		}
		set
		{
			GameCore._stateGame = value;
			GameEvents.Dispatch(GameEvents.GAMESTATE_CHANGE, GameCore._stateGame);
		}
	}

	public ScreenState screenState
	{
		get
		{
			return this._screenState;
		}
	}

	public static GameCore Instance
	{
		get
		{
			return GameCore._instance;
		}
	}

	private void Start()
	{
		if (GameCore._instance == null)
		{
			GameCore._instance = this;
			this.UpdateScreenState();
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			// If the checker is not ready yet, start-up waits for its Initialization event.
			if (!InternetChecker.Init)
			{
				InternetChecker.Initialization += this.Initialization;
			}
			else
			{
				this.Initialization();
			}
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void Initialization()
	{
		Debug.LogError("[GameCore] Initialization");
		// Set so that returning from pause refetches the bot-validation config only after start-up
		// has run.
		this.initialization = true;
		EventsManager.Install(null);
		this.botValidator.Initialization();
		ReferrerUtils.Initialization();
		EventsManager.Initialization();
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			StorageManager.SaveUserInfo(this.User);
			PlayerPrefs.Save();
		}
		else if (this.initialization)
		{
			this.botValidator.GetConfig(null);
		}
	}

	private void OnApplicationQuit()
	{
		StorageManager.SaveUserInfo(this.User);
		PlayerPrefs.Save();
	}

	private void Update()
	{
		if (Screen.width != (int)this.currentSizeScreen.x || Screen.height != (int)this.currentSizeScreen.y)
		{
			this.UpdateScreenState();
		}
	}

	private void UpdateScreenState()
	{
		// Square screens count as Portrait: 800x800 and 768x1024 give Portrait, while 1024x768
		// gives Landscape.
		this._screenState = ((Screen.width <= Screen.height) ? ScreenState.Portrait : ScreenState.Landscape);
		this.currentSizeScreen = new Vector2(Screen.width, Screen.height);
		GameEvents.Dispatch(GameEvents.ORIENTATION_CHANGE, this._screenState);
	}
}
