// Stand-in for the slot engine plug-in (Slot, its credits and lines parts, its states and wins): a
// small replacement that spins 5 reels of 3 rows of random symbols and pays runs of 3 or more equal
// symbols from the left on each played line, times the bet per line.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public enum SlotState
{
	idle,
	spinning,
	playingwins
}

public class SlotWinData
{
	public int lineNumber;
}

public class SlotWinSpin
{
	public int totalWon;
}

public class SlotCredits
{
	public int credits;

	public int betPerLine = 1;

	public int linesPlayed = 9;

	public void depositCredits(int amount)
	{
		this.credits += amount;
	}

	/// <summary>
	/// Steps 1 to 9, then back to 1.
	/// </summary>
	public void incLinesPlayed()
	{
		this.linesPlayed = this.linesPlayed % 9 + 1;
	}
}

public class SlotLines
{
	public List<int> shown = new List<int>();

	public void displayLine(int line)
	{
		this.shown.Add(line);
	}

	public void displayLines(int count)
	{
		this.shown.Clear();
		for (int line = 1; line <= count; line++)
		{
			this.shown.Add(line);
		}
	}

	public void hideLines()
	{
		this.shown.Clear();
	}
}

public class SlotRefs
{
	public SlotCredits credits = new SlotCredits();

	public SlotLines lines = new SlotLines();
}

public class Slot : MonoBehaviour
{
	public static event Action<SlotWinData, bool> OnLineWinDisplayed;

	public static event Action<SlotWinSpin, int> OnAllWinsComputed;

	/// <summary>
	/// The row each of the 9 paylines takes on each reel.
	/// </summary>
	private static readonly int[][] paylines =
	{
		new int[] { 1, 1, 1, 1, 1 }, new int[] { 0, 0, 0, 0, 0 }, new int[] { 2, 2, 2, 2, 2 },
		new int[] { 0, 1, 2, 1, 0 }, new int[] { 2, 1, 0, 1, 2 }, new int[] { 0, 0, 1, 2, 2 },
		new int[] { 2, 2, 1, 0, 0 }, new int[] { 1, 0, 0, 0, 1 }, new int[] { 1, 2, 2, 2, 1 }
	};

	/// <summary>
	/// What a run of that many equal symbols pays, times the bet per line.
	/// </summary>
	private static readonly int[] pays = { 0, 0, 0, 5, 20, 100 };

	private const string symbols = "AKQJ7$";

	public SlotRefs refs = new SlotRefs();

	public SlotState state = SlotState.idle;

	public float spinTime = 2f;

	/// <summary>
	/// The reels' look listens here: the scene wires these as Unity wires its persistent listeners.
	/// </summary>
	public UnityEvent onSpinBegin = new UnityEvent();

	public UnityEvent onSpinEnd = new UnityEvent();

	private float stopTime;

	private int pendingWin;

	/// <summary>
	/// False while the reels already spin; else takes the stake and starts them. The flag is not used here.
	/// </summary>
	public bool spin(bool quick)
	{
		if (this.state == SlotState.spinning)
		{
			return false;
		}
		this.pendingWin = 0;
		this.refs.credits.credits -= this.refs.credits.betPerLine * this.refs.credits.linesPlayed;
		this.state = SlotState.spinning;
		this.stopTime = Time.time + this.spinTime;
		this.onSpinBegin.Invoke();
		return true;
	}

	/// <summary>
	/// Drops the pending win and goes back to idle.
	/// </summary>
	public void ResetWin()
	{
		this.refs.credits.credits -= this.pendingWin;
		this.pendingWin = 0;
		this.state = SlotState.idle;
	}

	private void Update()
	{
		if (this.state != SlotState.spinning || Time.time < this.stopTime)
		{
			return;
		}
		int[,] reels = new int[5, 3];
		string shown = string.Empty;
		for (int row = 0; row < 3; row++)
		{
			for (int reel = 0; reel < 5; reel++)
			{
				reels[reel, row] = UnityEngine.Random.Range(0, symbols.Length);
				shown += symbols[reels[reel, row]] + ((reel < 4) ? " " : ((row < 2) ? " | " : string.Empty));
			}
		}
		List<SlotWinData> wins = new List<SlotWinData>();
		for (int line = 0; line < this.refs.credits.linesPlayed; line++)
		{
			int run = 1;
			while (run < 5 && reels[run, paylines[line][run]] == reels[0, paylines[line][0]])
			{
				run++;
			}
			if (pays[run] > 0)
			{
				this.pendingWin += pays[run] * this.refs.credits.betPerLine;
				wins.Add(new SlotWinData { lineNumber = line + 1 });
			}
		}
		this.refs.credits.credits += this.pendingWin;
		Debug.Log("[slot] " + shown + "  win " + this.pendingWin + ((wins.Count > 0) ? (" on lines " + string.Join(",", wins.ConvertAll(w => w.lineNumber))) : string.Empty));
		this.state = (wins.Count > 0) ? SlotState.playingwins : SlotState.idle;
		this.onSpinEnd.Invoke();
		for (int i = 0; i < wins.Count; i++)
		{
			if (OnLineWinDisplayed != null)
			{
				OnLineWinDisplayed(wins[i], i == 0);
			}
		}
		if (OnAllWinsComputed != null)
		{
			OnAllWinsComputed(new SlotWinSpin { totalWon = this.pendingWin }, wins.Count);
		}
	}
}
