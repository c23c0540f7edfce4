/*
 * Runs a double-or-nothing card gamble on a stake. The player picks red or black: a win doubles
 * the stake and keeps the window open, while a loss zeroes it and closes the window after one
 * second. Closing hands the current amount to the callback given to Show.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SlotCore
{
	public class RiskController
	{
		private RiskView _riskView;

		private System.Action<int> _closeView;

		private int currentMoney;

		private int currentStreak;

		/// <summary>
		/// Cards shown so far, 1 for red and 2 for black. The list is kept across rounds and passed
		/// to the view on each Show.
		/// </summary>
		private List<int> lastCards = new List<int>();

		/// <summary>
		/// Cleared while a drawn card is on display, so further clicks are ignored until the
		/// one-second timer runs.
		/// </summary>
		private bool click = true;

		public RiskController(RiskView riskView)
		{
			this._riskView = riskView;
			this._riskView.Close();
			this._riskView.buttonRedCard.OnClick += this.ClickRed;
			this._riskView.buttonBlackCard.OnClick += this.ClickBlack;
			this._riskView.buttonClose.OnClick += this.Close;
		}

		public void DestroyController()
		{
			this._riskView.buttonRedCard.OnClick -= this.ClickRed;
			this._riskView.buttonBlackCard.OnClick -= this.ClickBlack;
			this._riskView.buttonClose.OnClick -= this.Close;
		}

		public void Show(int countMonet, System.Action<int> closeView)
		{
			this.currentStreak = 0;
			this.currentMoney = countMonet;
			this._closeView = closeView;
			this._riskView.Show(countMonet, this.lastCards);
		}

		private void ClickRed()
		{
			if (!this.click)
			{
				return;
			}
			this.ClickCard(1);
		}

		private void ClickBlack()
		{
			if (!this.click)
			{
				return;
			}
			this.ClickCard(2);
		}

		private void Close()
		{
			this._riskView.Close();
			this._closeView(this.currentMoney);
		}

		private void ClickCard(int card)
		{
			this.click = false;
			int shownCard = 0;
			bool won = false;
			// Range with int arguments returns 0 to 99, so values below 30 give a 30 percent win
			// chance whichever colour was picked.
			if (UnityEngine.Random.Range(0, 100) < 30)
			{
				this.currentStreak++;
				shownCard = card;
				won = true;
			}
			else
			{
				shownCard = ((card != 2) ? 2 : 1);
			}
			this.lastCards.Add(shownCard);
			if (won)
			{
				// For example, a stake of 50 becomes 100 after one win and 200 after two.
				this.currentMoney *= 2;
				UTimer.SetTimeout(delegate
				{
					this.click = true;
					// A window closed meanwhile has already paid out, so it is not shown again.
					if (this._riskView.gameObject.activeInHierarchy)
					{
						this._riskView.Show(this.currentMoney, this.lastCards);
					}
				}, 1f);
			}
			else
			{
				this.currentMoney = 0;
				UTimer.SetTimeout(delegate
				{
					this.Close();
					this.click = true;
				}, 1f);
			}
			this._riskView.ShowCard(shownCard);
		}
	}
}
