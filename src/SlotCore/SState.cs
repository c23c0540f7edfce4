/*
 * Holds the current bet per line and the number of active lines.
 */
namespace SlotCore
{
	public class SState
	{
		public int currentBet;

		public int currentLineCount;
	}
}
