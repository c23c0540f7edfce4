/*
 * Turns game events into changes to the user record and AppMetrica analytics. Initialization
 * subscribes EnterGame, ChangeURL and ClickBonus to GameEvents and resumes any pending bonus
 * cooldown, while DisableManager unsubscribes them. Claiming the bonus adds coins and starts a
 * one-hour UTimer. When it expires, Respawn dispatches RESPAWN_BONUS. The running timer is exposed
 * through BonusTimer and broadcast with BONUS_SET_TIMER. Every method works on
 * GameCore.Instance.User, so GameCore must exist before any of them runs.
 */
using UnityEngine;
using System.Collections;
using System;

public class EventsManager {

    static string ENTER_LOBBY = "lobbi_main";
    static string ENTER_CASINO = "lobbi_game";
    static string ENTER_THIS_DAY = "enter_game_this_day";
    static string CREATE_ICO = "create_ico";
    static string VALIDATION_STATE = "validation_state";
    static int TIME_CREATE_ICO = 432000;

    static string UNIC_START_LOBBY = "UNIC_START_LOBBY";
    static string UNIC_START_CASINO = "Unic_START_GAME";

    static string START_LOBBY = "START_LOBBY";
    static string START_CASINO = "START_GAME";

    public static UTimer BonusTimer;

    /// <summary>
    /// Handles LOAD_MAIN_CONFIG, and the payload must be a Config or nothing changes beyond an
    /// error log. Real sessions count casino logins and report with Globals.config.redirect. Demo
    /// sessions count demo logins and report under the lobby event names with "demo".
    /// </summary>
    public static void EnterGame(object data = null)
    {
        Config config = data as Config;
        if (config == null)
        {
            Debug.LogError("[EventsManager] EnterGame config is null");
            return;
        }

        if (!config.isDemo)
        {
            GameCore.Instance.User.CountLoginCasino += 1;
            StartGame(START_CASINO, Globals.config.redirect, GameCore.Instance.User.CountLoginCasino);
            UnicStart(UNIC_START_CASINO, Globals.config.redirect);
        }
        else
        {
            GameCore.Instance.User.CountLoginDemo += 1;
            StartGame(START_LOBBY, "demo", GameCore.Instance.User.CountLoginDemo);
            UnicStart(UNIC_START_LOBBY, "demo");
        }

        // Restarts the daily count when the stored day of year differs: stored 45 and today 46
        // gives 1, and the same day increments.
        if (GameCore.Instance.User.CurrentDayOfYear != DateTime.Now.DayOfYear)
        {
            GameCore.Instance.User.CurrentDayOfYear = DateTime.Now.DayOfYear;
            GameCore.Instance.User.CountLoginThisDay = 1;
        }
        else
        {
            GameCore.Instance.User.CountLoginThisDay += 1;
        }
    }

    /// <summary>
    /// These are created once and reused, so repeated Initialization calls pass the same delegate
    /// objects.
    /// </summary>
    static GameEvents.EventData _EnterGame;

    static GameEvents.EventData _changeUrl;

    static GameEvents.EventData _clickBonus;

    static GameEvents.EventData _EnterGameRemove;

    static GameEvents.EventData _changeUrlRemove;

    static GameEvents.EventData _clickBonusRemove;
    static System.Action RespawnAction;
    static System.Action UpdateBonusAction;

    public static void Initialization()
    {
        if (_EnterGame == null)
        {
            _EnterGame = new GameEvents.EventData(EnterGame);
        }
        GameEvents.addListener(GameEvents.LOAD_MAIN_CONFIG, _EnterGame);

        if (_changeUrl == null)
        {
            _changeUrl = new GameEvents.EventData(ChangeURL);
        }
        GameEvents.addListener(GameEvents.CHANGE_URL, _changeUrl);


        if (_clickBonus == null)
        {
            _clickBonus = new GameEvents.EventData(ClickBonus);
        }
        GameEvents.addListener(GameEvents.CLICK_BONUS, _clickBonus);

        UpdateBonus();
    }

    public static void DisableManager()
    {
        if (_EnterGameRemove == null)
        {
            _EnterGameRemove = new GameEvents.EventData(EnterGame);
        }
        GameEvents.removeListener(GameEvents.LOAD_MAIN_CONFIG, _EnterGameRemove);

        if (_changeUrlRemove == null)
        {
            _changeUrlRemove = new GameEvents.EventData(ChangeURL);
        }
        GameEvents.removeListener(GameEvents.CHANGE_URL, _changeUrlRemove);

        if (_clickBonusRemove == null)
        {
            _clickBonusRemove = new GameEvents.EventData(ClickBonus);
        }
        GameEvents.removeListener(GameEvents.CLICK_BONUS, _clickBonusRemove);
    }

    private static void ClickBonus(object data)
    {
        // Stores the claim time in Unix seconds, which UpdateBonus reads later to resume the
        // cooldown.
        GameCore.Instance.User.Coins += 1000;
        GameCore.Instance.User.TimeClickBonus = Globals.GetUnixTime();
        if (RespawnAction == null)
        {
            RespawnAction = Respawn;
        }
        // Respawn fires after 3600 seconds, and meanwhile the timer is held in BonusTimer and sent
        // to BONUS_SET_TIMER listeners.
        BonusTimer = UTimer.SetTimeout(RespawnAction, 3600f);
        GameEvents.Dispatch(GameEvents.BONUS_SET_TIMER, BonusTimer);
    }

    private static void UpdateBonus()
    {

        // A TimeClickBonus of -1 means no claim is recorded, so nothing is scheduled.
        if (GameCore.Instance.User.TimeClickBonus == -1)
        {
            return;
        }
        // Schedules only the remaining cooldown: with a claim at 10000 and now at 11000, it waits
        // 3600 - 1000 = 2600 seconds. If an hour or more has passed, nothing is scheduled here.
        if (Globals.GetUnixTime() - GameCore.Instance.User.TimeClickBonus < 3600)
        {
            if (UpdateBonusAction == null)
            {
                UpdateBonusAction = Respawn;
            }
            BonusTimer = UTimer.SetTimeout(UpdateBonusAction, 3600 - (Globals.GetUnixTime() - GameCore.Instance.User.TimeClickBonus));
            GameEvents.Dispatch(GameEvents.BONUS_SET_TIMER, BonusTimer);
        }

    }

    private static void Respawn()
    {
        // Cleared here too, as no BonusView may be loaded to hear RESPAWN_BONUS.
        BonusTimer = null;
        GameEvents.Dispatch(GameEvents.RESPAWN_BONUS, null);
    }

    public static void Install(object data = null)
    {
        // The PlayerPrefs "install" flag means InstallDate records only the first run's Unix time.
        if (PlayerPrefs.GetInt("install", 0) == 0)
        {
            PlayerPrefs.SetInt("install", 1);
            GameCore.Instance.User.InstallDate = Globals.GetUnixTime().ToString();
        }

    }
    /// <summary>
    /// Reports each event type once per device, because the PlayerPrefs key named after the type is
    /// set first and later calls skip the report.
    /// </summary>
    public static void UnicStart(string type, string social)
    {
        if (!PlayerPrefs.HasKey(type))
        {
            PlayerPrefs.SetInt(type, 1);
            System.Collections.Hashtable eventAttrib = new System.Collections.Hashtable();
            eventAttrib.Add("social", social);
            eventAttrib.Add("install", Globals.GetUnixTime().ToString());
            AppMetrica.Instance.ReportEvent(type, eventAttrib);
        }
    }
    /// <summary>
    /// Unlike UnicStart, this reports on every call and sends the login count as a string.
    /// </summary>
    public static void StartGame(string type, string social, int count)
    {

        System.Collections.Hashtable eventAttrib = new System.Collections.Hashtable();
        eventAttrib.Add("social", social);
        eventAttrib.Add("count", count.ToString());
        eventAttrib.Add("install", Globals.GetUnixTime().ToString());
        AppMetrica.Instance.ReportEvent(type, eventAttrib);
    }

    public static void ValidationState(int typeUser)
    {
        System.Collections.Hashtable eventAttrib = new System.Collections.Hashtable();
        eventAttrib.Add("state", typeUser.ToString());
        eventAttrib.Add("install", Globals.GetUnixTime().ToString());
        AppMetrica.Instance.ReportEvent(VALIDATION_STATE, eventAttrib);
    }

    

    /// <summary>
    /// Builds a URL template from the first autologin URL seen while none is stored, and clears it
    /// on a logout URL.
    /// </summary>
    public static void ChangeURL(object data)
    {
        string url = data.ToString();

        if (url.Contains("autologin") && GameCore.Instance.User.RegisterURL == string.Empty)
        {
            string[] subStrings = url.Split('/');
            subStrings[2] = "{0}";
            GameCore.Instance.User.RegisterURL = string.Join("/", subStrings);
        }

        if (url.Contains("logout") && GameCore.Instance.User.RegisterURL != string.Empty)
        {
            GameCore.Instance.User.RegisterURL = string.Empty;
        }
    }
}
