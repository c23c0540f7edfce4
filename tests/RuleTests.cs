/*
 * Tests that boot the game through Play, drive it by host commands or by direct calls, and check
 * user counters, log text and scene objects. Each test first calls Play.Boot, which resets the
 * static state that would otherwise carry over between tests. The tests run one at a time because
 * Play turns off xUnit's parallel runs.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void EnterGame_IgnoresANullConfigCountsDemoAndRestartsTheDayCountOnANewDay()
	{
		Play.Boot();
		EventsManager.EnterGame(null);
		Assert.Equal(1, Play.User.CountLoginCasino);
		Assert.Equal(1, Play.User.CountLoginThisDay);
		Assert.Contains("[EventsManager] EnterGame config is null", Play.Log.ToString());
		EventsManager.EnterGame(new Config { isDemo = true });
		Assert.Equal(1, Play.User.CountLoginDemo);
		Assert.Equal(2, Play.User.CountLoginThisDay);
		Assert.Matches(@"START_LOBBY count=1 install=\d+ social=demo", Play.Log.ToString());
		Assert.Contains("UNIC_START_LOBBY", Play.Log.ToString());
		// Day 0 never matches today, so the next EnterGame treats it as a new day and starts the
		// day count again at 1.
		Play.User.CurrentDayOfYear = 0;
		EventsManager.EnterGame(new Config { isDemo = true });
		Assert.Equal(1, Play.User.CountLoginThisDay);
		Assert.Equal(DateTime.Now.DayOfYear, Play.User.CurrentDayOfYear);
	}

	[Fact]
	public void Bonus_ARestartResumesTheCountdownOnlyWithinTheHour()
	{
		Play.Boot();
		// Saved 1000 seconds ago, so 2600 seconds (43:20) remain; the pattern allows for the
		// seconds the reboot takes.
		PlayerPrefs.SetInt("TimeClickBonus", Globals.GetUnixTime() - 1000);
		PlayerPrefs.Save();
		// Passing false keeps the saved prefs across the reboot.
		Play.Boot(false);
		Assert.Matches("^43:1[5-9]$", Play.Text("txtTimer"));
		PlayerPrefs.SetInt("TimeClickBonus", Globals.GetUnixTime() - 3600);
		PlayerPrefs.Save();
		Play.Boot(false);
		Assert.Null(EventsManager.BonusTimer);
		Assert.Null(GameObject.Find("bonusTimer"));
	}

	[Fact]
	public void Config_AFailedLoadLogsTheErrorAndChangesNothing()
	{
		Play.Boot();
		Config loaded = Globals.config;
		Play.Field(IdsSetting.Instance, "_GameConfig", "file:///nowhere/config.json");
		Play.Do("pause", "resume", "wait 0.1");
		// Boot does not reset this singleton, so clearing it keeps the bad path out of later
		// tests.
		Play.Static(typeof(IdsSetting), "instance", null);
		Assert.Same(loaded, Globals.config);
		Assert.Equal(1, Play.User.CountLoginCasino);
		Assert.Contains("[BotValidation]", Play.Log.ToString());
	}

	[Fact]
	public void Lobby_ASwipeStartedOnATileNeitherBuysNorOpensIt()
	{
		Play.Boot();
		// The drag starts on the locked game2 tile and moves 300 pixels left.
		Engine.Drag(new Vector3(600f, 900f, 0f), new Vector3(300f, 900f, 0f), GameObject.Find("game2"));
		Play.Do("wait 0.3");
		Assert.NotNull(GameObject.Find("game2Lock"));
		Assert.Equal(10000, Play.User.Coins);
		Assert.Equal(-10f, GameObject.Find("GamesView").transform.position.x, 3);
	}

	[Fact]
	public void Spin_ThePendingWinCountsTowardTheStake()
	{
		Play.Boot();
		Play.Do("tap game1");
		int win = Play.SpinToWin();
		// With a win of 4, coins become 5, and the 9-coin stake is covered by 5 + 4, leaving 0.
		Play.User.Coins = Math.Max(0, 9 - win);
		Play.Do("tap btnSpin");
		Assert.Equal(SlotState.spinning, Play.Slot.state);
		Assert.Equal(Math.Max(0, 9 - win) + win - 9, Play.User.Coins);
	}

	[Fact]
	public void Gamble_LocksClicksUntilShownKeepsHistoryNewestFirstAndALossLeavesNothing()
	{
		Play.Boot();
		Play.Do("tap game1");
		int win = Play.SpinToWin();
		int coins = Play.User.Coins;
		Play.Do("tap btnRisk");
		Play.NextGamble(true);
		// The red tap falls while clicks are locked, so black is the only guess in this round.
		Play.Do("tap btnBlack", "tap btnRed", "wait 1");
		Play.NextGamble(true);
		Play.Do("tap btnRed", "wait 1");
		Assert.Equal("Gamble Amount\n" + win * 4, Play.Text("txtGambleAmount"));
		Assert.Equal(new string[] { "red", "black", null }, new string[] { Play.Sprite("history1"), Play.Sprite("history2"), Play.Sprite("history3") });
		// Drawing 30 makes the black guess lose and shows a red card.
		Play.NextGamble(false);
		Play.Do("tap btnBlack");
		Assert.Equal("red", Play.Sprite("mainCard"));
		Play.Do("wait 1");
		Assert.Null(GameObject.Find("riskWindow"));
		Assert.Equal(coins, Play.User.Coins);
		Play.Do("tap btnRisk");
		Assert.Null(GameObject.Find("riskWindow"));
	}
}
