// The host: does the Unity player's part for the game's scripts. It registers the scenes, the prefabs
// and the IdsSetting asset as code that makes their objects and sets their serialized fields, as Unity
// would from its scene files (art and sounds are blank placeholders), opens the first scene, then turns
// typed commands into taps, swipes and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using SlotCore;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static entry point and scene builder; each Build method makes plain GameObjects through Make and
/// wires script fields by name through Set, so renaming a script field means changing the matching
/// string here.
/// </summary>
public static class GameHost
{
	/// <summary>
	/// Printed after any unrecognized command; it lists each verb Command accepts.
	/// </summary>
	private const string Usage = "commands: tap NAME, swipe left|right, wait SECONDS, screen W H, offline, online, pause, resume, show, quit";

	/// <summary>
	/// Reads commands from standard input until input ends or Command returns false after quit; the
	/// first argument, if any, replaces the default config URL.
	/// </summary>
	public static void Main(string[] args)
	{
		Start((args.Length > 0) ? args[0] : null);
		string line;
		while ((line = Console.ReadLine()) != null && Command(line))
		{
		}
	}

	/// <summary>
	/// Registers what Unity would load and opens the first scene, which loads the lobby. The config
	/// URL defaults to the file stubs/config.json.
	/// </summary>
	public static void Start(string configUrl)
	{
		IdsSetting settings = ScriptableObject.CreateInstance<IdsSetting>();
		Set(settings, "_GameConfig", configUrl ?? new Uri(Path.Combine(AppContext.BaseDirectory, "config.json")).AbsoluteUri);
		// Registered under this path, so Resources.Load("IdsSetting") returns this same instance.
		Engine.RegisterAsset("IdsSetting", settings);
		Engine.RegisterScene("start", BuildStart);
		// Names come from the Scenes values' ToString, giving "loader2" and "slot"; renaming an
		// enum value renames the scene with it.
		Engine.RegisterScene(Scenes.loader2.ToString(), BuildLobby);
		Engine.RegisterScene(Scenes.slot.ToString(), BuildSlot);
		// Each prefab path gets a factory, so every load builds a fresh copy; the iPhone and iPad
		// variants differ only in their root object's name.
		Engine.RegisterPrefab(Paths.BOT_VIEW_IPHONE, () => BuildBotView("BotViewiPhone"));
		Engine.RegisterPrefab(Paths.BOT_VIEW_IPAD, () => BuildBotView("BotViewiPad"));
		Engine.RegisterPrefab(Paths.TOP_VIEW_IPHONE, () => BuildTopView("TopViewiPhone"));
		Engine.RegisterPrefab(Paths.TOP_VIEW_IPAD, () => BuildTopView("TopViewiPad"));
		Engine.RegisterPrefab(Paths.NO_INTERNET_PREFAB, BuildNoInternet);
		// LoadScene only records the request; the start scene is built when the engine ends the
		// frame.
		SceneManager.LoadScene("start");
		// Half a second of frames lets the start scene build and its scripts start before the
		// first command is read.
		Engine.Run(0.5f);
	}

	/// <summary>
	/// Runs one typed command; false after quit. A tap or swipe is followed by 0.3 s of frames.
	/// </summary>
	public static bool Command(string line)
	{
		// Splitting with RemoveEmptyEntries tolerates extra spaces; a blank line yields an empty
		// verb, which matches no branch and prints nothing.
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string verb = (words.Length > 0) ? words[0] : string.Empty;
		string argument = (words.Length > 1) ? words[1] : string.Empty;
		float seconds;
		int width, height;
		// GameObject.Find matches by name among active objects only, so a hidden object such as a
		// lock cannot be tapped.
		if (verb == "tap" && GameObject.Find(argument) != null)
		{
			Engine.Tap(GameObject.Find(argument));
			Engine.Run(0.3f);
		}
		else if (verb == "tap")
		{
			Console.WriteLine("no active object named '" + argument + "'");
		}
		else if (verb == "swipe" && (argument == "left" || argument == "right"))
		{
			// The drag starts mid-screen; a 1024 by 768 screen gives (512, 384).
			Vector3 centre = new Vector3(Screen.width / 2, Screen.height / 2, 0f);
			// A 300 px horizontal drag is well past SwipeManager's default minSwipeLength of 50,
			// so it counts as a Left or Right swipe rather than a tap.
			Engine.Drag(centre, centre + new Vector3((argument == "left") ? -300f : 300f, 0f, 0f));
			Engine.Run(0.3f);
		}
		else if (verb == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			Engine.Run(seconds);
		}
		else if (verb == "screen" && words.Length == 3 && int.TryParse(argument, out width) && int.TryParse(words[2], out height))
		{
			Screen.width = width;
			Screen.height = height;
			// One frame runs so Update code sees the new size before the next command.
			Engine.Frame();
		}
		else if (verb == "offline" || verb == "online")
		{
			// online reports a local network, which InternetChecker.IsInternet treats as
			// connected; offline makes it return false.
			Application.internetReachability = (verb == "online") ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		}
		else if (verb == "pause" || verb == "resume")
		{
			// true pauses and false resumes; a single frame follows so the change is processed
			// before the next command.
			Engine.Pause(verb == "pause");
			Engine.Frame();
		}
		else if (verb == "quit")
		{
			// Engine.Quit runs before returning false, which ends Main's read loop.
			Engine.Quit();
			return false;
		}
		else if (verb == "show")
		{
			Show();
		}
		else if (verb != string.Empty)
		{
			Console.WriteLine("unknown command '" + line.Trim() + "'; " + Usage);
		}
		return true;
	}

	/// <summary>
	/// The scene's name, then each active object, indented under its parent, with its x position and
	/// scale where they are not 0 and 1, its sprite and its text.
	/// </summary>
	private static void Show()
	{
		Console.WriteLine("scene " + Engine.SceneName);
		foreach (GameObject go in Engine.ActiveObjects)
		{
			string line = "  " + go.name;
			// Two spaces per ancestor: a text under bonusTimer under BonusView is indented six
			// spaces.
			for (Transform t = go.transform.parent; t != null; t = t.parent)
			{
				line = "  " + line;
			}
			if (go.transform.position.x != 0f)
			{
				line += " x=" + Math.Round(go.transform.position.x, 2).ToString(CultureInfo.InvariantCulture);
			}
			if (go.transform.localScale.x != 1f)
			{
				line += " scale=" + go.transform.localScale.x.ToString(CultureInfo.InvariantCulture);
			}
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null)
			{
				line += " [" + sprite.sprite.name + "]";
			}
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null)
			{
				// Newlines become spaces so each object stays on one output line.
				line += ": " + text.text.Replace("\n", " ");
			}
			Console.WriteLine(line);
		}
	}

	private static void BuildStart()
	{
		Make("Core").AddComponent<Core>();
		Make("GameCore").AddComponent<GameCore>();
		GameObject sound = Make("GlobalSound");
		// Two separate AudioSources on one object fill the sound and music fields; the list maps
		// WIN and BARABAN to named clips.
		Set(sound.AddComponent<GlobalSound>(), "soundSource", sound.AddComponent<AudioSource>(), "musicSource", sound.AddComponent<AudioSource>(), "soundList", new List<SoundItem>
		{
			new SoundItem { type = SoundEnums.WIN, clip = new AudioClip { name = "win" } },
			new SoundItem { type = SoundEnums.BARABAN, clip = new AudioClip { name = "reels" } }
		});
		Make("InternetChecker").AddComponent<InternetChecker>();
		Make("Camera").AddComponent<Camera>();
	}

	private static void BuildLobby()
	{
		Make("Camera").AddComponent<Camera>();
		Make("SwipeManager").AddComponent<SwipeManager>();
		GameObject coins = Make("CoinsView");
		Set(coins.AddComponent<CoinsView>(), "txtCoins", Text("txtCoins", coins));
		GameObject bonus = Make("BonusView");
		GameObject timer = Make("bonusTimer", bonus);
		Set(bonus.AddComponent<BonusView>(), "goTimer", timer, "btnBonus", MakeButton("btnBonus", bonus), "txtTimer", Text("txtTimer", timer));
		// The timer is hidden only after Set, so BonusView still holds it while it is inactive.
		timer.SetActive(false);
		GameObject lobby = Make("LobbyView");
		IAPButton iap = MakePurchase(lobby);
		LobbyView lobbyView = Set(lobby.AddComponent<LobbyView>(), "btnShop", MakeButton("btnShop", lobby), "btnClickBuy", iap.GetComponent<Button>(), "btnCallBackBuy", iap);
		iap.onPurchaseComplete.AddListener(lobbyView.CallBackBuy);
		GameObject strip = Make("GamesView");
		// Tiles sit 5 units apart from x = -2.5; only game1 costs 0 and starts open.
		MakeTile(strip, 1, 0, -2.5f);
		MakeTile(strip, 2, 5000, 2.5f);
		MakeTile(strip, 3, 20000, 7.5f);
		MakeTile(strip, 4, 50000, 12.5f);
		Set(strip.AddComponent<GamesView>(), "leftButton", MakeButton("btnLeft"), "rightButton", MakeButton("btnRight"));
		GameObject easy = Make("EasyModule");
		Set(easy.AddComponent<EasyModule>(), "gamesL", Make("gamesLandscape", easy), "gamesP", Make("gamesPortrait", easy));
		GameObject portrait = Make("PortraitLoader");
		Set(portrait.AddComponent<PortraitLoader>(), "Portrait", Make("portraitFrame", portrait));
	}

	private static void BuildSlot()
	{
		Make("Camera").AddComponent<Camera>();
		Slot slot = Make("Slot").AddComponent<Slot>();
		GameObject reels = Make("reels", slot.gameObject);
		// global:: picks the SlotView outside any namespace, not the SlotCore.SlotView used below.
		global::SlotView reelsView = Set(reels.AddComponent<global::SlotView>(), "_sprites", new Sprite[] { Blank("rest"), Blank("moving") }, "_render", reels.AddComponent<SpriteRenderer>());
		reelsView.EndMove();
		// Slot.spin invokes onSpinBegin, and Slot.Update invokes onSpinEnd once results are drawn.
		slot.onSpinBegin.AddListener(reelsView.StartMove);
		slot.onSpinEnd.AddListener(reelsView.EndMove);
		// The win box names match the ScreenMode values IPHONE and IPAD.
		Set(Make("LoadGame").AddComponent<LoadGame>(), "mask", Make("mask").transform, "slot", slot.transform, "winBoxes", new WinBoxItem[]
		{
			new WinBoxItem { Name = "IPHONE", postition = new Vector3(0f, -3f, 0f), text = string.Empty },
			new WinBoxItem { Name = "IPAD", postition = new Vector3(0f, -2.5f, 0f), text = string.Empty }
		});
		GameObject view = Make("SlotView");
		GameObject info = Make("infoWindow", view);
		IAPButton iap = MakePurchase(view);
		SlotCore.SlotView slotView = Set(view.AddComponent<SlotCore.SlotView>(), "parentBotView", Make("botPanel", view).transform, "parentTopView", Make("topPanel", view).transform,
			"_slotInfoView", Set(info.AddComponent<SlotInfoView>(), "btnClose", MakeButton("btnInfoClose", info)), "btnClickBuy", iap.GetComponent<Button>(), "btnCallBackBuy", iap);
		iap.onPurchaseComplete.AddListener(slotView.CallBackBuy);
		GameObject risk = Make("riskWindow");
		SpriteRenderer[] history = new SpriteRenderer[5];
		for (int i = 0; i < history.Length; i++)
		{
			history[i] = Make("history" + (i + 1), risk).AddComponent<SpriteRenderer>();
		}
		Set(risk.AddComponent<RiskView>(), "iconsCard", new Sprite[] { Blank("back"), Blank("red"), Blank("black") }, "cards", history,
			"btnBlackCard", MakeButton("btnBlack", risk), "btnRedCard", MakeButton("btnRed", risk), "btnClose", MakeButton("btnRiskClose", risk),
			"mainCard", Make("mainCard", risk).AddComponent<SpriteRenderer>(), "txtCurrentMoney", Text("txtGambleAmount", risk), "txtNextMoney", Text("txtGambleToWin", risk));
		GameObject loader = Make("SlotLoader");
		Make("img", loader);
		loader.AddComponent<SlotLoader>();
	}

	private static GameObject BuildBotView(string name)
	{
		GameObject bot = Make(name);
		GameObject win = Make("winBox", bot);
		win.AddComponent<TextMesh>();
		win.AddComponent<Animator>().enabled = false;
		GameObject locker = Make("spinLocker", bot);
		Set(bot.AddComponent<BotView>(), "btnMaxbet", MakeButton("btnMaxBet", bot), "btnSpin", MakeButton("btnSpin", bot), "btnBet", MakeButton("btnBet", bot),
			"btnAutoSpin", MakeButton("btnAutoSpin", bot), "btnRisk", MakeButton("btnRisk", bot), "goWin", win.AddComponent<MeshRenderer>(),
			"txtWin", Text("txtWin", bot), "txtBet", Text("txtBet", bot), "txtMaxBet", Text("txtMaxBet", bot), "_SpinLocker", locker);
		// Hidden after wiring, so BotView keeps the reference.
		locker.SetActive(false);
		// Only odd line numbers get a toggle button.
		foreach (int line in new int[] { 1, 3, 5, 7, 9 })
		{
			MakeButton("btnLine" + line, bot).toggle = true;
		}
		return bot;
	}

	private static GameObject BuildTopView(string name)
	{
		GameObject top = Make(name);
		SlotButton sound = MakeButton("btnSound", top);
		sound.changeState = true;
		Set(top.AddComponent<TopView>(), "btnShop", MakeButton("btnShop", top), "btnLobby", MakeButton("btnLobby", top), "btnSetting", sound,
			"btnInfo", MakeButton("btnInfo", top), "btnBonus", MakeButton("btnBonus", top), "txtBank", Text("txtBank", top));
		return top;
	}

	private static GameObject BuildNoInternet()
	{
		GameObject notice = Make("NoInternet");
		notice.AddComponent<NoInternet>().button = MakeButton("btnNoInternetClose", notice);
		return notice;
	}

	private static void MakeTile(GameObject strip, int id, int cost, float x)
	{
		GameObject tile = Make("game" + id, strip, x);
		GameObject goLock = Make("game" + id + "Lock", tile);
		GameView game = Set(tile.AddComponent<GameView>(), "goLock", goLock, "txtCost", Text("game" + id + "Cost", tile));
		game.scene = Scenes.slot;
		game.id = id;
		game.cost = cost;
		// A tile is open only when it is free; game2, at cost 5000, starts closed and shows
		// game2Lock.
		game.open = cost == 0;
		goLock.SetActive(!game.open);
	}

	/// <summary>
	/// The store's button: a UI Button whose clicks the IAPButton beside it turns into purchases.
	/// </summary>
	private static IAPButton MakePurchase(GameObject parent)
	{
		GameObject buy = Make("btnBuy", parent);
		buy.AddComponent<Button>();
		IAPButton iap = buy.AddComponent<IAPButton>();
		iap.productId = "coins2000";
		return iap;
	}

	private static SlotButton MakeButton(string name, GameObject parent = null)
	{
		GameObject go = Make(name, parent);
		// Each Blank call makes a new sprite, so the starting "off" sprite is a separate object
		// from the one in clickState.
		go.AddComponent<SpriteRenderer>().sprite = Blank("off");
		SlotButton button = go.AddComponent<SlotButton>();
		button.clickState = new Sprite[] { Blank("off"), Blank("on") };
		return button;
	}

	private static TextMesh Text(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.AddComponent<MeshRenderer>();
		return go.AddComponent<TextMesh>();
	}

	private static GameObject Make(string name, GameObject parent = null, float x = 0f)
	{
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the root; otherwise x is relative to the parent.
		go.transform.parent = (parent == null) ? null : parent.transform;
		go.transform.localPosition = new Vector3(x, 0f, 0f);
		return go;
	}

	private static Sprite Blank(string name)
	{
		return new Sprite { name = name };
	}

	/// <summary>
	/// Sets serialized fields by name, private ones too, as Unity does when it loads a scene.
	/// </summary>
	private static T Set<T>(T target, params object[] namesAndValues)
	{
		// Arguments alternate field name and value, so the count must be even; an unknown name
		// makes GetField return null and SetValue throw.
		for (int i = 0; i < namesAndValues.Length; i += 2)
		{
			target.GetType().GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, namesAndValues[i + 1]);
		}
		return target;
	}
}
