/*
 * Plain settings for a slot game: allowed bets, maximum and minimum line counts, and a line step.
 * SlotController reads BetsList, which must not be empty, and MaxLine.
 */
namespace SlotCore
{
	public class SlotModel
	{
		private int[] betArray;

		private int maxLine;

		private int minLine;

		private int stepLine;

		public int[] BetsList
		{
			get
			{
				return this.betArray;
			}
			set
			{
				this.betArray = value;
			}
		}

		public int MaxLine
		{
			get
			{
				return this.maxLine;
			}
			set
			{
				this.maxLine = value;
			}
		}

		public int MinLine
		{
			get
			{
				return this.minLine;
			}
			set
			{
				this.minLine = value;
			}
		}

		public int StepLine
		{
			get
			{
				return this.stepLine;
			}
			set
			{
				this.stepLine = value;
			}
		}
	}
}
