/*
 * Plays the game end to end on the stub engine. Each test calls Play.Boot, then drives scenes with
 * Play.Do commands (tap, swipe, wait, screen, pause, resume, offline, quit) or with direct Engine
 * calls. It then checks the player record, texts and sprites, scene names and the captured log.
 * GameObject.Find skips inactive objects, and the engine drops destroyed ones from its list, so
 * Assert.Null on a find means the object is hidden, gone or never made. Engine and game state sit
 * in static fields, and some tests put back what they set directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using SlotCore;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// One test a job of the game, played through the host's scenes.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Records which payment callback SyncManager.SyncCoins called, so a test can tell success,
	/// failure and no call at all (null) apart.
	/// </summary>
	private class Worker : IPay
	{
		public string result;

		public void SuccessPay()
		{
			result = "success";
		}

		public void FailPay()
		{
			result = "fail";
		}
	}

	[Fact]
	public void Start_OpensTheLobbyKeepingACoreThatTicksTimers()
	{
		Play.Boot();
		Assert.Equal("loader2", Engine.SceneName);
		Assert.NotNull(GameObject.Find("Core"));
		Assert.Null(GameObject.Find("InternetChecker"));
		bool fired = false;
		// A half-second timeout is expected to fire within 0.6 seconds of frames, driven by the
		// kept Core object.
		UTimer.SetTimeout(() => fired = true, 0.5f);
		Play.Do("wait 0.6");
		Assert.True(fired);
		// A second object carrying Core is expected to be removed. Object.Destroy only takes
		// effect at the end of a frame, so frames must run before the check.
		new GameObject("Core2").AddComponent<Core>();
		Play.Do("wait 0.1");
		Assert.Null(GameObject.Find("Core2"));
		Assert.Equal("Core", Core.Instance.name);
	}

	[Fact]
	public void Initialization_InstallsOnceAndFollowsTheScreen()
	{
		Play.Boot();
		Assert.NotEqual(string.Empty, Play.User.InstallDate);
		Play.User.InstallDate = "first";
		// Running the install step again must leave the first install date in place.
		EventsManager.Install();
		Assert.Equal("first", Play.User.InstallDate);
		Assert.Equal(ScreenState.Portrait, GameCore.Instance.screenState);
		object state = null;
		GameEvents.addListener(GameEvents.ORIENTATION_CHANGE, data => state = data);
		// Swapping to a wide screen is expected to dispatch ORIENTATION_CHANGE with Landscape and
		// update GameCore's state.
		Play.Do("screen 1920 1080");
		Assert.Equal(ScreenState.Landscape, state);
		Assert.Equal(ScreenState.Landscape, GameCore.Instance.screenState);
	}

	[Fact]
	public void ConfigAndStartReport_CountLoginsAndResumeFetchesAgain()
	{
		Play.Boot();
		Assert.False(Globals.config.isDemo);
		Assert.Equal("casino", Globals.config.redirect);
		// A pause and resume count as a second login for the casino and the day, and START_GAME is
		// reported again. The unique start event is reported only once.
		Play.Do("pause", "resume");
		Assert.Equal(2, Play.User.CountLoginCasino);
		Assert.Equal(2, Play.User.CountLoginThisDay);
		string log = Play.Log.ToString();
		Assert.Contains("[AppMetrica] START_GAME count=1", log);
		Assert.Contains("[AppMetrica] START_GAME count=2", log);
		Assert.Single(Regex.Matches(log, "Unic_START_GAME"));
	}

	[Fact]
	public void SavedPlayer_PauseSavesAndTheNextStartLoads()
	{
		Play.Boot();
		string install = Play.User.InstallDate;
		Play.User.Coins = 4321;
		Play.User.SoundState = false;
		Play.User.OpenGamesIds.AddRange(new int[] { 3, 4 });
		Play.User.RegisterURL = "https://{0}/autologin/a";
		Play.Do("pause");
		// The second boot, passed false, is expected to load what the pause saved rather than a
		// new player. It keeps the install date and counts a second login.
		Play.Boot(false);
		Assert.Equal(4321, Play.User.Coins);
		Assert.False(Play.User.SoundState);
		Assert.Equal(new List<int> { 3, 4 }, Play.User.OpenGamesIds);
		Assert.Equal("https://{0}/autologin/a", Play.User.RegisterURL);
		Assert.Equal(install, Play.User.InstallDate);
		Assert.Equal(2, Play.User.CountLoginCasino);
	}

	[Fact]
	public void HourlyBonus_GivesCoinsOnceThenCountsDownAnHour()
	{
		Play.Boot();
		// Starting from 10000 coins, the first bonus gives 1000 (11000). A tap while the timer
		// runs adds nothing. After the hour the timer object is gone and a tap gives 1000 more. An
		// hour spent in the slot scene also makes the bonus claimable again (13000).
		Play.Do("tap btnBonus", "wait 1");
		Assert.Equal(11000, Play.User.Coins);
		Assert.Equal("59:58", Play.Text("txtTimer"));
		Play.Do("tap btnBonus", "wait 3600");
		Assert.Equal(11000, Play.User.Coins);
		Assert.Null(GameObject.Find("bonusTimer"));
		Play.Do("tap btnBonus");
		Assert.Equal(12000, Play.User.Coins);
		Play.Do("tap game1", "wait 3600", "tap btnLobby", "tap btnBonus");
		Assert.Equal(13000, Play.User.Coins);
	}

	[Fact]
	public void CoinCounter_CountsToTheNewTotalInHalfASecond()
	{
		Play.Boot();
		Assert.Equal("10000", Play.Text("txtCoins"));
		// The counter is expected to be strictly between 10000 and 11000 after 0.2 s. Once 0.5 s
		// have passed, it shows the total with a group separator.
		Play.User.Coins += 1000;
		Play.Do("wait 0.2");
		Assert.InRange(GameObject.Find("CoinsView").GetComponent<CoinsView>().tweenMoney, 10001, 10999);
		Play.Do("wait 0.3");
		Assert.Equal("11,000", Play.Text("txtCoins"));
	}

	[Fact]
	public void GameStrip_PagesByButtonsAndSwipesWithinItsPages()
	{
		Play.Boot();
		Transform strip = GameObject.Find("GamesView").transform;
		// Left on the first page leaves the strip at 0. Two taps right stop at -10, and swipes are
		// expected to stay between 0 and -10 likewise.
		Play.Do("tap btnLeft");
		Assert.Equal(0f, strip.position.x, 3);
		Play.Do("tap btnRight", "tap btnRight");
		Assert.Equal(-10f, strip.position.x, 3);
		Play.Do("swipe right", "swipe right");
		Assert.Equal(0f, strip.position.x, 3);
		Play.Do("swipe left");
		Assert.Equal(-10f, strip.position.x, 3);
		// Engine.Tap runs two frames and no wait, so the second tap comes while the first may
		// still be moving the strip.
		Engine.Tap(GameObject.Find("btnLeft"));
		Engine.Tap(GameObject.Find("btnRight"));
		Play.Do("wait 1", "tap game1");
		// Reads the private static event's backing field by reflection; null means no handler is
		// still subscribed once the slot scene is loaded.
		Assert.Null(typeof(SwipeManager).GetField("OnSwipeDetected", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
	}

	[Fact]
	public void GameTiles_AreBoughtWhenCoinsCoverTheCostAndStayOpenAfterARestart()
	{
		Play.Boot();
		// Coins don't cover game3, which stays locked. Game2 costs 5000 of the 10000 and is bought
		// without leaving the lobby. After quitting and booting again it is listed as open and
		// loads the slot.
		Play.Do("tap game3");
		Assert.NotNull(GameObject.Find("game3Lock"));
		Play.Do("tap game2");
		Assert.Null(GameObject.Find("game2Lock"));
		Assert.Equal(5000, Play.User.Coins);
		Assert.Equal("loader2", Engine.SceneName);
		Play.Do("quit");
		Play.Boot(false);
		Assert.Null(GameObject.Find("game2Lock"));
		Assert.Equal(new List<int> { 2 }, Play.User.OpenGamesIds);
		Play.Do("tap game2");
		Assert.Equal("slot", Engine.SceneName);
	}

	[Fact]
	public void LobbyShop_BuysOnlineAndShowsTheNoticeOffline()
	{
		Play.Boot();
		Play.Do("tap btnShop");
		// The store fails by default and the coins stay. With IAPButton.storePays set, a purchase
		// adds 2000. Offline, a tap shows the NoInternet notice at the lobby scale of 1.7 instead.
		Assert.Contains("purchase failed", Play.Log.ToString());
		Assert.Equal(10000, Play.User.Coins);
		IAPButton.storePays = true;
		Play.Do("tap btnShop");
		Assert.Equal(12000, Play.User.Coins);
		Play.Do("offline", "tap btnShop");
		Assert.Equal(1.7f, GameObject.Find("NoInternet").transform.localScale.x);
		Play.Do("tap btnNoInternetClose");
		Assert.Null(GameObject.Find("NoInternet"));
	}

	[Fact]
	public void Orientation_SwapsLayoutsAndASquarishScreenGetsTheIPadSlot()
	{
		Play.Boot();
		Assert.NotNull(GameObject.Find("gamesPortrait"));
		Assert.NotNull(GameObject.Find("portraitFrame"));
		// A landscape screen is expected to replace the portrait layout. A slot opened in it uses
		// the iPad views, and turning back to portrait brings img back.
		Play.Do("screen 1400 1000");
		Assert.Null(GameObject.Find("gamesPortrait"));
		Assert.NotNull(GameObject.Find("gamesLandscape"));
		Assert.Null(GameObject.Find("portraitFrame"));
		Play.Do("tap game1");
		Assert.NotNull(GameObject.Find("BotViewiPad"));
		Assert.NotNull(GameObject.Find("TopViewiPad"));
		Assert.Null(GameObject.Find("img"));
		Play.Do("screen 1000 1400");
		Assert.NotNull(GameObject.Find("img"));
	}

	[Fact]
	public void SlotStart_AnOpenTileLoadsTheSlotWithBankBetAndStake()
	{
		Play.Boot();
		Play.Do("tap game1");
		Assert.Equal("slot", Engine.SceneName);
		Assert.NotNull(GameObject.Find("BotViewiPhone"));
		// A fresh slot shows the 10000 coins as its bank and a bet of 1. The total stake is 1 × 9
		// lines = 9, with the nine-line button lit.
		Assert.Equal("10000", Play.Text("txtBank"));
		Assert.Equal("1", Play.Text("txtBet"));
		Assert.Equal("9", Play.Text("txtMaxBet"));
		Assert.Equal("on", Play.Sprite("btnLine9"));
	}

	[Fact]
	public void Spin_ShowsTheWinAndLinesAndBanksTheWinAtTheNextSpin()
	{
		Play.Boot();
		Play.Do("tap game1");
		// With 8 coins the 9-coin stake can't be paid, so the spin must not start and nothing is
		// taken.
		Play.User.Coins = 8;
		Play.Do("tap btnSpin");
		Assert.Equal(SlotState.idle, Play.Slot.state);
		Assert.Equal(8, Play.User.Coins);
		Play.User.Coins = 10000;
		// Play.SpinToWin returns the amount won. The win stays out of the bank until the next
		// spin, which adds it and takes the 9-coin stake.
		int win = Play.SpinToWin();
		Assert.Equal("WIN : " + win, Play.Text("txtWin"));
		Assert.NotEmpty(Play.Slot.refs.lines.shown);
		Play.Do("wait 1");
		Assert.Empty(Play.Slot.refs.lines.shown);
		int coins = Play.User.Coins;
		Play.Do("tap btnSpin");
		Assert.Equal(coins + win - 9, Play.User.Coins);
		Assert.Equal((coins + win - 9).ToString(), Play.Text("txtBank"));
	}

	[Fact]
	public void BetsAndLines_CycleAndLightButAreIgnoredWhileSpinning()
	{
		Play.Boot();
		Play.Do("tap game1", "tap btnBet");
		// Each bet step is multiplied by the 9 lines, so a bet of 2 gives 18. Fourteen more steps
		// reach 200, and one more wraps to 1. Max bet jumps to 200 (1800), and choosing 3 lines
		// gives 200 × 3 = 600 with only that line lit.
		Assert.Equal("2", Play.Text("txtBet"));
		Assert.Equal("18", Play.Text("txtMaxBet"));
		for (int i = 0; i < 14; i++)
		{
			Play.Do("tap btnBet");
		}
		Assert.Equal("200", Play.Text("txtBet"));
		Play.Do("tap btnBet");
		Assert.Equal("1", Play.Text("txtBet"));
		Play.Do("tap btnMaxBet");
		Assert.Equal("200", Play.Text("txtBet"));
		Assert.Equal("1800", Play.Text("txtMaxBet"));
		Play.Do("tap btnLine3");
		Assert.Equal("600", Play.Text("txtMaxBet"));
		Assert.Equal("on", Play.Sprite("btnLine3"));
		Assert.Equal("off", Play.Sprite("btnLine9"));
		// While the reels spin, bet, line and max bet taps must change nothing.
		Play.Do("tap btnSpin", "tap btnBet", "tap btnLine5", "tap btnMaxBet");
		Assert.Equal("200", Play.Text("txtBet"));
		Assert.Equal("600", Play.Text("txtMaxBet"));
		Assert.Equal(3, Play.Slot.refs.credits.linesPlayed);
	}

	[Fact]
	public void AutoSpin_SpinsEveryThreeSecondsUntilToggledOffOrShortOfMoney()
	{
		Play.Boot();
		// Auto spin keeps the spin locker up. Once auto spin is turned off no spin follows, giving
		// three logged spins in all. With 9 coins it spins until less than a stake is left, then
		// stops.
		Play.Do("tap game1", "tap btnAutoSpin", "wait 6");
		Assert.NotNull(GameObject.Find("spinLocker"));
		Play.Do("tap btnAutoSpin");
		Assert.Null(GameObject.Find("spinLocker"));
		Play.Do("wait 6");
		Assert.Equal(3, Regex.Matches(Play.Log.ToString(), @"\[slot\]").Count);
		Play.User.Coins = 9;
		Play.Do("tap btnAutoSpin", "wait 120");
		Assert.Null(GameObject.Find("spinLocker"));
		Assert.True(Play.User.Coins < 9);
	}

	[Fact]
	public void Gamble_ARightGuessDoublesAndCloseBanksIt()
	{
		Play.Boot();
		Play.Do("tap game1");
		int win = Play.SpinToWin();
		int coins = Play.User.Coins;
		Play.Do("tap btnRisk");
		Assert.Equal("Gamble Amount\n" + win, Play.Text("txtGambleAmount"));
		Assert.Equal("Gamble to Win\n" + win * 2, Play.Text("txtGambleToWin"));
		// Play.NextGamble(true) makes the next guess right, so red doubles the gamble, and closing
		// banks twice the win.
		Play.NextGamble(true);
		Play.Do("tap btnRed");
		Assert.Equal("red", Play.Sprite("mainCard"));
		Play.Do("wait 1");
		Assert.Equal("Gamble Amount\n" + win * 2, Play.Text("txtGambleAmount"));
		Play.Do("tap btnRiskClose");
		Assert.Null(GameObject.Find("riskWindow"));
		Assert.Equal(coins + win * 2, Play.User.Coins);
		win = Play.SpinToWin();
		coins = Play.User.Coins;
		// Toggling auto spin during the gamble is expected to take one 9-coin stake, and the
		// doubled win is still banked on close.
		Play.Do("tap btnRisk", "tap btnAutoSpin", "tap btnAutoSpin");
		Play.NextGamble(true);
		Play.Do("tap btnRed", "tap btnRiskClose", "wait 1");
		Assert.Null(GameObject.Find("riskWindow"));
		Assert.Equal(coins - 9 + win * 2, Play.User.Coins);
	}

	[Fact]
	public void SlotTopBar_InfoSoundShopAndBackToTheLobby()
	{
		Play.Boot();
		Play.Do("tap game1", "tap btnInfo");
		Assert.NotNull(GameObject.Find("infoWindow"));
		Play.Do("tap btnInfoClose");
		Assert.Null(GameObject.Find("infoWindow"));
		Play.Do("tap btnSound");
		Assert.False(Play.User.SoundState);
		Assert.Equal("on", Play.Sprite("btnSound"));
		// The same purchase as in the lobby takes the bank to 12000. Here the offline notice has a
		// scale of 3 rather than 1.7.
		IAPButton.storePays = true;
		Play.Do("tap btnShop");
		Assert.Equal("12000", Play.Text("txtBank"));
		Play.Do("offline", "tap btnShop");
		Assert.Equal(3f, GameObject.Find("NoInternet").transform.localScale.x);
		Play.Do("tap btnLobby");
		Assert.Equal("loader2", Engine.SceneName);
		// Null means the slot's private static event has no handler left after returning to the
		// lobby.
		Assert.Null(typeof(Slot).GetField("OnAllWinsComputed", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
	}

	[Fact]
	public void Sound_PlaysByTypeObeysTheSoundStateAndLogsAMissingOne()
	{
		Play.Boot();
		// Clears the captured log so only this test's sound lines are compared.
		Play.Log.GetStringBuilder().Clear();
		GlobalSound.Instance.PlaySound(SoundEnums.WIN);
		GlobalSound.Instance.PlayMusic(SoundEnums.BARABAN);
		GlobalSound.Instance.PlaySound(SoundEnums.None);
		Play.User.SoundState = false;
		GlobalSound.Instance.PlaySound(SoundEnums.WIN);
		Play.User.SoundState = true;
		Play.Field(GlobalSound.Instance, "soundList", new List<SoundItem>());
		GlobalSound.Instance.PlaySound(SoundEnums.WIN);
		// PlaySound(None) and a WIN with sound off are expected to log nothing. With an empty
		// sound list, WIN logs the not-found message.
		Assert.Equal(new string[] { "[sound] win", "[music] reels", "Sound not found WIN" }, Play.Lines());
	}

	[Fact]
	public void UrlCapture_KeepsTheFirstAutologinTemplateUntilLogout()
	{
		Play.Boot();
		// The first autologin URL becomes a template with its host replaced by {0}. A later URL
		// with another host keeps that template, and a logout URL clears it.
		GameEvents.Dispatch(GameEvents.CHANGE_URL, "https://casino.example/autologin/abc");
		Assert.Equal("https://{0}/autologin/abc", Play.User.RegisterURL);
		GameEvents.Dispatch(GameEvents.CHANGE_URL, "https://other.example/autologin/xyz");
		Assert.Equal("https://other.example/autologin/abc", string.Format(Play.User.RegisterURL, "other.example"));
		GameEvents.Dispatch(GameEvents.CHANGE_URL, "https://casino.example/logout");
		Assert.Equal(string.Empty, Play.User.RegisterURL);
	}

	[Fact]
	public void PayWithCoins_TakesAnExactBalanceFailsBeyondItAndWaitsForInitialization()
	{
		Play.Boot();
		Worker worker = new Worker();
		// 10001 is one coin over the 10000 balance and fails, while exactly 10000 succeeds and
		// leaves 0. With the private static init flag cleared, SyncCoins logs and calls neither
		// callback.
		SyncManager.SyncCoins(10001, worker);
		Assert.Equal("fail", worker.result);
		SyncManager.SyncCoins(10000, worker);
		Assert.Equal("success", worker.result);
		Assert.Equal(0, Play.User.Coins);
		Play.Static(typeof(SyncManager), "init", false);
		worker.result = null;
		SyncManager.SyncCoins(0, worker);
		Assert.Null(worker.result);
		Assert.Contains("[SyncManager] Not initialization", Play.Log.ToString());
	}

	[Fact]
	public void Timers_IntervalsRearmPausedOnesWaitGlobalOnesFollowTheClock()
	{
		Play.Boot();
		int ticks = 0, clockTicks = 0;
		string param = null;
		bool paused = false, global = false;
		UTimer.SetInterval(() => ticks++, 0.05f);
		UTimer.SetTimeout<string>(text => param = text, 0.5f, "param");
		UTimer.SetTimeout(() => paused = true, 0.5f).OnPause = true;
		UTimer.SetTimeout(() => global = true, 2f).IsGlobal = true;
		UTimer clock = UTimer.SetInterval(() => clockTicks++, 2f);
		clock.IsGlobal = true;
		// Setting startedTime three seconds back makes the global two-second interval due at once,
		// so one tick is expected. The 0.05 s interval is expected to tick 10 times within 0.6 s.
		Play.Field(clock, "startedTime", UTimer.GetUnixTime() - 3);
		Play.Do("wait 0.6");
		Assert.Equal(10, ticks);
		Assert.Equal(1, clockTicks);
		// After 3.6 seconds of frames the parameter timeout has fired. The pausing timeout and the
		// global two-second timeout are expected not to have fired.
		Play.Do("wait 3");
		Assert.Equal("param", param);
		Assert.False(paused);
		Assert.False(global);
	}

	[Fact]
	public void TimeStrings_PadToTwoDigitsAndSplitHours()
	{
		Play.Boot();
		// 3726 seconds is one hour, two minutes and six seconds, and the test expects 01:02:05.
		// 360001 seconds is over 100 hours, and HH:SS must show all three hour digits.
		UTimer timer = new UTimer((System.Action)delegate { }, 3726f, false);
		timer.UpdateTimer();
		Assert.Equal("01:02:05", timer.GetTimeString("HH:MM:SS"));
		timer = new UTimer((System.Action)delegate { }, 360001f, false);
		timer.UpdateTimer();
		Assert.Equal("100:00", timer.GetTimeString("HH:SS"));
	}

	[Fact]
	public void EventBus_AddsRemovesAndIgnoresUnknownNames()
	{
		Play.Boot();
		List<object> got = new List<object>();
		GameEvents.EventData handler = data => got.Add(data);
		// Adding the same handler twice gets it called twice (1, 1). Removing it twice drops both,
		// and an unknown name is ignored for both removal and dispatch.
		GameEvents.addListener("TEST", handler);
		GameEvents.addListener("TEST", handler);
		GameEvents.Dispatch("TEST", 1);
		GameEvents.removeListener("TEST", handler);
		GameEvents.removeListener("TEST", handler);
		GameEvents.Dispatch("TEST", 2);
		GameEvents.removeListener("NEVER", handler);
		GameEvents.Dispatch("NEVER", 3);
		Assert.Equal(new object[] { 1, 1 }, got);
	}

	[Fact]
	public void Buttons_AnimateToggleChangeStateAndLockForTheirDelay()
	{
		Play.Boot();
		GameObject go = new GameObject("button");
		go.AddComponent<SpriteRenderer>();
		SlotButton button = go.AddComponent<SlotButton>();
		button.clickState = new Sprite[] { new Sprite { name = "off" }, new Sprite { name = "on" } };
		int clicks = 0;
		button.OnClick += () => clicks++;
		button.delayClick = 1f;
		// Right after a tap the pressed scale is 0.9 and the sprite shows the clicked state. The
		// second tap falls within the one-second delay and is not counted.
		Engine.Tap(go);
		Assert.Equal(0.9f, go.transform.localScale.x, 3);
		Assert.Equal("on", Play.Sprite("button"));
		Engine.Tap(go);
		Play.Do("wait 0.2");
		Assert.Equal(1, clicks);
		Assert.Equal(1f, go.transform.localScale.x, 3);
		Assert.Equal("off", Play.Sprite("button"));
		Play.Do("wait 1");
		button.toggle = true;
		Engine.Tap(go);
		Play.Do("wait 1.2");
		Assert.Equal(2, clicks);
		Assert.Equal("on", Play.Sprite("button"));
		// With changeState set, two taps in a row are both expected to count. With activate off, a
		// tap does nothing.
		button.changeState = true;
		Engine.Tap(go);
		Engine.Tap(go);
		Assert.Equal(4, clicks);
		Assert.Equal("off", Play.Sprite("button"));
		button.activate = false;
		Engine.Tap(go);
		Assert.Equal(4, clicks);
	}

	[Fact]
	public void PlayerBusUpdates_BuyAddsCoinsGamesOpenOnceAndStateChangesDispatch()
	{
		Play.Boot();
		// SUCCESS_BUY adds 10000 coins, and OPEN_GAMES adds an id only once. Setting
		// GameCore.stateGame dispatches GAMESTATE_CHANGE.
		GameEvents.Dispatch(GameEvents.SUCCESS_BUY, null);
		Assert.Equal(20000, Play.User.Coins);
		GameEvents.Dispatch(GameEvents.OPEN_GAMES, 7);
		GameEvents.Dispatch(GameEvents.OPEN_GAMES, 7);
		Assert.Equal(new List<int> { 7 }, Play.User.OpenGamesIds);
		object state = null;
		GameEvents.addListener(GameEvents.GAMESTATE_CHANGE, data => state = data);
		GameCore.stateGame = StateGame.Game;
		Assert.Equal(StateGame.Game, state);
		// Puts the static game state back to Lobby, since static fields outlive the test.
		GameCore.stateGame = StateGame.Lobby;
	}

	[Fact]
	public void Analytics_ReportValidationUnicStartsOnceAndDisableManagerUnhooks()
	{
		Play.Boot();
		Play.Log.GetStringBuilder().Clear();
		EventsManager.ValidationState(2);
		EventsManager.UnicStart("UNIC_TEST", "demo");
		EventsManager.UnicStart("UNIC_TEST", "demo");
		Assert.Matches(@"^\[AppMetrica\] validation_state install=\d+ state=2$", Play.Lines()[0]);
		Assert.Matches(@"^\[AppMetrica\] UNIC_TEST install=\d+ social=demo$", Assert.Single(Play.Lines(), line => line.Contains("UNIC_TEST")));
		// After DisableManager, config load, bonus click and URL change are expected to change
		// nothing.
		EventsManager.DisableManager();
		GameEvents.Dispatch(GameEvents.LOAD_MAIN_CONFIG, Globals.config);
		GameEvents.Dispatch(GameEvents.CLICK_BONUS, null);
		GameEvents.Dispatch(GameEvents.CHANGE_URL, "https://casino.example/autologin/abc");
		Assert.Equal(1, Play.User.CountLoginCasino);
		Assert.Equal(10000, Play.User.Coins);
		Assert.Equal(string.Empty, Play.User.RegisterURL);
	}

	[Fact]
	public void Settings_ComeFromResourcesOrAnEmptyInstanceTrimmed()
	{
		Play.Boot();
		// Clearing the private static instance makes IdsSetting load again: first the registered
		// asset, then, with null registered, an empty instance. The final clear keeps that empty
		// one from later tests.
		Play.Static(typeof(IdsSetting), "instance", null);
		IdsSetting asset = (IdsSetting)Resources.Load("IdsSetting");
		Assert.Same(asset, IdsSetting.Instance);
		// Globals.CONFIG_URL is expected to give the GameConfig value with its surrounding
		// whitespace trimmed.
		Play.Field(asset, "_GameConfig", "  file:///config.json \n");
		Assert.Equal("file:///config.json", Globals.CONFIG_URL);
		Engine.RegisterAsset("IdsSetting", null);
		Play.Static(typeof(IdsSetting), "instance", null);
		Assert.Equal(string.Empty, IdsSetting.Instance.GameConfig);
		Play.Static(typeof(IdsSetting), "instance", null);
	}

	[Fact]
	public void ReelLook_MovesWhileSpinningAndRestsAfter()
	{
		Play.Boot();
		Play.Do("tap game1");
		// The reel sprite is expected to switch to moving as soon as a spin starts and back to
		// rest within two seconds.
		Assert.Equal("rest", Play.Sprite("reels"));
		Play.Do("tap btnSpin");
		Assert.Equal("moving", Play.Sprite("reels"));
		Play.Do("wait 2");
		Assert.Equal("rest", Play.Sprite("reels"));
	}
}
