/// <summary>
/// Schedules callbacks after a delay, once or repeatedly, and tracks the remaining time as hours,
/// minutes and seconds. Each static Update call ticks every registered timer once. A timer counts
/// down by frame time, or by wall-clock Unix seconds when IsGlobal is set. On passing zero it
/// invokes its stored delegate through reflection with the saved arguments; one-shot timers then
/// remove themselves, while interval timers re-arm.
/// </summary>
public class UTimer
{
	private object action;

	private System.Type type1;

	private object[] callParams;

	public float leftTime;

	public float basicTime;

	private bool isInterval;

	private bool onPause;

	private bool isGlobal;

	private int startedTime;

	public int hours;

	public int minutes;

	public int seconds;

	private float lastTime;

	public bool complete;

	private static System.Action<UTimer> updateAction;

	public static System.Collections.Generic.List<UTimer> timers = new System.Collections.Generic.List<UTimer>();

	public UTimer(object action, float time, bool isInterval, object[] callParams = null)
	{
		this.action = action;
		this.callParams = callParams;
		this.leftTime = time;
		this.isInterval = isInterval;
		this.basicTime = time;
		this.onPause = false;
		this.isGlobal = false;
		// Records the wall-clock start for global mode, which counts in whole seconds.
		this.startedTime = UTimer.GetUnixTime();
	}

	public bool OnPause
	{
		set
		{
			this.onPause = value;
		}
	}

	public bool IsGlobal
	{
		set
		{
			this.isGlobal = value;
		}
	}

	public static UTimer SetInterval(System.Action method, float delayInSeconds)
	{
		UTimer uTimer = new UTimer(method, delayInSeconds, true, null);
		UTimer.timers.Add(uTimer);
		return uTimer;
	}

	/// <summary>
	/// The arguments reach the callback by reflection, so their count and types must match the
	/// delegate's parameters, or the call throws when the timer fires.
	/// </summary>
	public static UTimer SetTimeout<T1>(System.Action<T1> method, float delayInSeconds, params object[] callParams)
	{
		UTimer uTimer = new UTimer(method, delayInSeconds, false, callParams);
		UTimer.timers.Add(uTimer);
		return uTimer;
	}

	public static UTimer SetTimeout<T1, T2>(System.Action<T1, T2> method, float delayInSeconds, params object[] callParams)
	{
		UTimer uTimer = new UTimer(method, delayInSeconds, false, callParams);
		UTimer.timers.Add(uTimer);
		return uTimer;
	}

	public static UTimer SetTimeout<T1, T2, T3>(System.Action<T1, T2, T3> method, float delayInSeconds, params object[] callParams)
	{
		UTimer uTimer = new UTimer(method, delayInSeconds, false, callParams);
		UTimer.timers.Add(uTimer);
		return uTimer;
	}

	public static UTimer SetTimeout(System.Action method, float delayInSeconds)
	{
		UTimer uTimer = new UTimer(method, delayInSeconds, false, null);
		UTimer.timers.Add(uTimer);
		return uTimer;
	}

	public string GetTimeString(string timeFormat)
	{
		string text = timeFormat;
		if (text.IndexOf("SS") != -1)
		{
			// Each token becomes at least two digits; for example, 1 hour, 2 minutes and 5 seconds
			// turn HH:MM:SS into 01:02:05.
			text = text.Replace("SS", (this.seconds < 10) ? ("0" + this.seconds) : string.Empty + this.seconds);
		}
		if (text.IndexOf("MM") != -1)
		{
			text = text.Replace("MM", (this.minutes < 10) ? ("0" + this.minutes) : string.Empty + this.minutes);
		}
		if (text.IndexOf("HH") != -1)
		{
			text = text.Replace("HH", (this.hours < 10) ? ("0" + this.hours) : string.Empty + this.hours);
		}
		return text;
	}

	public void UpdateTimer()
	{
		// For a global timer, pausing only skips ticks. The wall clock keeps running, so on resume
		// leftTime jumps to the real remaining time.
		if (this.onPause)
		{
			return;
		}
		this.lastTime = this.leftTime;
		if (this.isGlobal)
		{
			// For example, a start at 1000 with a basic time of 60 reads 45 when the clock shows
			// 1015.
			this.leftTime = this.startedTime - UTimer.GetUnixTime() + this.basicTime;
		}
		else
		{
			this.leftTime -= UnityEngine.Time.deltaTime;
		}
		if (this.leftTime < 0f)
		{
			this.action.GetType().GetMethod("Invoke").Invoke(this.action, this.callParams);
			this.complete = true;
			if (!this.isInterval)
			{
				UTimer.RemoveTimer(this);
			}
			else
			{
				// An interval re-arms to the full basic time, and any overshoot past zero is
				// dropped. A global one counts again from now.
				this.leftTime = this.basicTime;
				this.startedTime = UTimer.GetUnixTime();
			}
		}
		// The display fields are recomputed only when the whole-second part changes; 3725.4
		// seconds gives 1 hour, 2 minutes and 5 seconds.
		if ((int)this.lastTime != (int)this.leftTime)
		{
			this.seconds = (int)this.leftTime % 60;
			this.minutes = (int)this.leftTime % 3600 / 60;
			this.hours = (int)this.leftTime / 3600;
		}
	}

	internal static void Update()
	{
		// Ticks a copy of the list, so callbacks can add or remove timers without breaking the
		// iteration. Timers added during this pass first tick on the next call.
		System.Collections.Generic.List<UTimer> list = new System.Collections.Generic.List<UTimer>(UTimer.timers);
		if (UTimer.updateAction == null)
		{
			UTimer.updateAction = delegate(UTimer timer)
			{
				timer.UpdateTimer();
			};
		}
		list.ForEach(UTimer.updateAction);
	}

	public static void RemoveTimer(UTimer timer)
	{
		UTimer.timers.Remove(timer);
	}

	public void test(int i = 0)
	{
		UnityEngine.Debug.Log(i);
	}

	public static int GetUnixTime()
	{
		return (int)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1)).TotalSeconds;
	}
}
