/*
 * Drives one slot session, linking the Slot engine, the SlotView buttons, the player's balance and
 * the risk gamble. Initialization must run before StartGame, which reads the state it sets and
 * subscribes the handlers that CloseGame later removes before loading the lobby. A finished spin's
 * win is held in _currentWin rather than banked. The next Spin adds it to the balance before
 * taking the new stake, while PlayRisk hands it to RiskController, which returns the final amount
 * through CloseRisk.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SlotCore
{
	public class SlotController
	{
		private enum TypeGame
		{
			STANDART,
			AUTOSPIN
		}

		private SState currentState;

		private SlotModel _modelGame;

		private SlotView _slotView;

		private RiskController _riskController;

		private Slot _mainSlot;

		private IBalance _currentBalance;

		/// <summary>
		/// Win from the last spin that has not yet been added to the balance; zero means nothing is
		/// pending.
		/// </summary>
		private int _currentWin;

		private int currentIndex;

		private SlotController.TypeGame typeSpin;

		public void Initialization(Slot slot, SlotModel modelGame, SlotView slotView, IBalance Balance, ScreenMode screenMode)
		{
			this._mainSlot = slot;
			this._modelGame = modelGame;
			this._slotView = slotView;
			this._currentBalance = Balance;
			// Both prefabs are loaded from Resources paths picked by screen mode, then
			// instantiated as the view's bottom and top parts.
			GameObject botViewPrefab = (screenMode != ScreenMode.IPAD) ? Resources.Load<GameObject>(Paths.BOT_VIEW_IPHONE) : Resources.Load<GameObject>(Paths.BOT_VIEW_IPAD);
			GameObject topViewPrefab = (screenMode != ScreenMode.IPAD) ? Resources.Load<GameObject>(Paths.TOP_VIEW_IPHONE) : Resources.Load<GameObject>(Paths.TOP_VIEW_IPAD);
			slotView.Initialization(UnityEngine.Object.Instantiate<GameObject>(botViewPrefab).transform, UnityEngine.Object.Instantiate<GameObject>(topViewPrefab).transform);
			this.currentState = new SState();
			this._riskController = new RiskController(UnityEngine.Object.FindObjectOfType<RiskView>());
			this.currentState.currentLineCount = this._mainSlot.refs.credits.linesPlayed;
			// Starts at the lowest bet, BetsList[0], so the list must not be empty.
			this._mainSlot.refs.credits.betPerLine = modelGame.BetsList[0];
			this.currentState.currentBet = this._mainSlot.refs.credits.betPerLine;
			this.currentIndex = 0;
			this._mainSlot.refs.credits.depositCredits(Balance.GetBalance());
		}

		public void SetWinBox(WinBoxItem param)
		{
			this._slotView.SetWinBox(param);
		}

		public void StartGame()
		{
			this._slotView.TopView.textBank.text = this._currentBalance.GetBalance().ToString();
			this._slotView.SetLine(this.currentState.currentLineCount);
			this._slotView.BotView.textMaxBet.text = this.currentState.currentBet.ToString();
			this._slotView.TopView.buttonLobby.OnClick += this.CloseGame;
			this._slotView.BotView.buttonSpin.OnClick += this.Spin;
			this._slotView.BotView.buttonBet.OnClick += this.IncBetPerLine;
			this._slotView.BotView.buttonMaxBet.OnClick += this.setMaxBet;
			this._slotView.BotView.buttonAutoSpin.OnClick += this.AutoSpin;
			this._slotView.BotView.buttonRisk.OnClick += this.PlayRisk;
			this._slotView.TopView.buttonSetting.OnClick += this.ClickSound;
			this._slotView.callBackBuy += this.BuyListener;
			// These Slot events are static, so they hold this controller until CloseGame removes
			// the handlers.
			Slot.OnLineWinDisplayed += this.OnShowWins;
			Slot.OnAllWinsComputed += this.OnAllWinsComputed;
			this.InitializationLineButton();
			this.setViewLines();
			this.setViewBet();
			// Switches the sound button to its off look when the saved setting is already off.
			if (!GameCore.Instance.User.SoundState)
			{
				this._slotView.TopView.buttonSetting.ChangeState();
			}
		}

		private void InitializationLineButton()
		{
			foreach (KeyValuePair<int, SlotButton> pair in this._slotView.BotView.buttonsLines)
			{
				int line = pair.Key;
				// Assigns rather than adds, replacing any earlier handler; each button sets the
				// line count to its own key.
				pair.Value.OnClick = delegate
				{
					this.IncLinesPlayed(line);
					this._slotView.SetLine(line);
				};
			}
		}

		private void ClearLineButton()
		{
			foreach (KeyValuePair<int, SlotButton> pair in this._slotView.BotView.buttonsLines)
			{
				pair.Value.OnClick = null;
			}
		}

		public void CloseGame()
		{
			this._slotView.TopView.buttonLobby.OnClick -= this.CloseGame;
			this._slotView.BotView.buttonSpin.OnClick -= this.Spin;
			this._slotView.BotView.buttonBet.OnClick -= this.IncBetPerLine;
			this._slotView.BotView.buttonMaxBet.OnClick -= this.setMaxBet;
			this._slotView.BotView.buttonAutoSpin.OnClick -= this.AutoSpin;
			this._slotView.BotView.buttonRisk.OnClick -= this.PlayRisk;
			this._slotView.TopView.buttonSetting.OnClick -= this.ClickSound;
			this._slotView.callBackBuy -= this.BuyListener;
			Slot.OnLineWinDisplayed -= this.OnShowWins;
			Slot.OnAllWinsComputed -= this.OnAllWinsComputed;
			this.ClearLineButton();
			this._riskController.DestroyController();
			SceneManager.LoadScene(Globals.CurrentLobby.ToString());
		}

		private void ActivateAutoSpin()
		{
			this.typeSpin = SlotController.TypeGame.AUTOSPIN;
			// The loop runs as a coroutine on the Slot component, so it stops if that object is
			// deactivated or destroyed.
			this._mainSlot.StartCoroutine(this.AutoSpinStarted());
			this._slotView.BotView.buttonAutoSpin.Activate();
			this._slotView.SetActiveAutoSpin(true);
		}

		private void DisableAutoSpin()
		{
			this.typeSpin = SlotController.TypeGame.STANDART;
			this._slotView.BotView.buttonAutoSpin.Disable();
			this._slotView.SetActiveAutoSpin(false);
		}

		private IEnumerator AutoSpinStarted()
		{
			// Spins every 3 seconds. Turning auto-spin off ends the loop at the next check after
			// the wait.
			while (this.typeSpin == SlotController.TypeGame.AUTOSPIN)
			{
				if (!this.AvailableSpin())
				{
					break;
				}
				this.Spin();
				yield return new WaitForSeconds(3f);
			}
			// Also reached when funds run out, which switches the mode and the button back to
			// standard.
			if (this.typeSpin == SlotController.TypeGame.AUTOSPIN)
			{
				this.DisableAutoSpin();
			}
		}

		private IEnumerator AutoRiskStarted()
		{
			// Blinks the risk button while a win is pending; it stops once CloseRisk or PlayRisk
			// sets the win to zero.
			while (this._currentWin > 0)
			{
				yield return new WaitForSeconds(0.3f);
				this._slotView.BotView.buttonRisk.Activate();
				yield return new WaitForSeconds(0.3f);
				this._slotView.BotView.buttonRisk.Disable();
			}
			yield return null;
		}

		private bool AvailableSpin()
		{
			// Counts the pending win because Spin banks it first. For example, a balance of 40
			// plus a pending win of 20 allows a stake of 5 per line on 9 lines, which costs 45.
			return this._currentBalance.GetBalance() + this._currentWin >= this.currentState.currentBet * this.currentState.currentLineCount;
		}

		/// <summary>
		/// Serves both as the risk window's callback and as the way Spin banks a pending win; with
		/// 0 it only refreshes the bank text.
		/// </summary>
		public void CloseRisk(int countMoney)
		{
			this._currentBalance.AddBalance(countMoney);
			this._slotView.TopView.textBank.text = this._currentBalance.GetBalance().ToString();
			this._currentWin = 0;
		}

		private void OnAllWinsComputed(SlotWinSpin data, int count)
		{
			// A losing spin leaves the pending win at zero, since Spin already banked the previous
			// one.
			if (data.totalWon == 0)
			{
				return;
			}
			this._currentWin = data.totalWon;
			this._slotView.StartCoroutine(this.AutoRiskStarted());
			if (GlobalSound.Instance != null)
			{
				GlobalSound.Instance.PlaySound(SoundEnums.WIN);
			}
			this._slotView.ShowWin(this._currentWin);
		}

		private void OnShowWins(SlotWinData obj, bool first)
		{
			// Highlights the winning line, then hides all lines one second later.
			this._mainSlot.refs.lines.displayLine(obj.lineNumber);
			UTimer.SetTimeout(delegate
			{
				this._mainSlot.refs.lines.hideLines();
			}, 1f);
		}

		public void BuyListener(string productId)
		{
			// Every purchase adds 2000 coins, whatever the product id.
			this._currentBalance.AddBalance(2000);
			this._slotView.TopView.textBank.text = this._currentBalance.GetBalance().ToString();
		}

		private void Spin()
		{
			if (this.AvailableSpin())
			{
				// The balance changes only when spin reports true. Continuing the example above,
				// 40 plus the banked 20 minus the 45 stake leaves 15.
				if (this._mainSlot.spin(false))
				{
					this.CloseRisk(this._currentWin);
					this._currentBalance.AddBalance(-this.currentState.currentBet * this.currentState.currentLineCount);
					this._slotView.TopView.textBank.text = this._currentBalance.GetBalance().ToString();
					if (GlobalSound.Instance != null)
					{
						GlobalSound.Instance.PlaySound(SoundEnums.BARABAN);
					}
				}
				else
				{
					// When the slot does not start a spin, any playing effect is stopped instead.
					GlobalSound.Instance.StopSound();
				}
			}
		}

		private void ClickSound()
		{
			// Toggles the saved setting that GlobalSound.PlaySound checks before each effect.
			GameCore.Instance.User.SoundState = !GameCore.Instance.User.SoundState;
		}

		private void AutoSpin()
		{
			if (this.typeSpin == SlotController.TypeGame.STANDART)
			{
				this.ActivateAutoSpin();
			}
			else
			{
				this.DisableAutoSpin();
			}
		}

		public void PlayRisk()
		{
			if (this._currentWin == 0)
			{
				return;
			}
			this._mainSlot.ResetWin();
			this._riskController.Show(this._currentWin, this.CloseRisk);
			// The stake now belongs to the gamble, so a spin meanwhile does not bank it as well.
			this._currentWin = 0;
		}

		private void IncLinesPlayed(int line)
		{
			// Lines and bets change only while the slot is idle or showing wins, never during a
			// spin.
			if (SlotState.idle != this._mainSlot.state && this._mainSlot.state != SlotState.playingwins)
			{
				return;
			}
			this.currentState.currentLineCount = line;
			// Steps the engine one line at a time; the loop ends only when repeated steps reach
			// the requested count.
			while (this._mainSlot.refs.credits.linesPlayed != line)
			{
				this._mainSlot.refs.credits.incLinesPlayed();
			}
			this._mainSlot.refs.lines.displayLines(line);
			this.setViewLines();
		}

		private void IncBetPerLine()
		{
			if (SlotState.idle != this._mainSlot.state && this._mainSlot.state != SlotState.playingwins)
			{
				return;
			}
			// Cycles through the bets and wraps from the last back to the first; with LoadGame's
			// model that means from 200 back to 1.
			if (this.currentIndex + 1 < this._modelGame.BetsList.Length)
			{
				this.currentIndex++;
			}
			else
			{
				this.currentIndex = 0;
			}
			this.currentState.currentBet = this._modelGame.BetsList[this.currentIndex];
			this._mainSlot.refs.credits.betPerLine = this._modelGame.BetsList[this.currentIndex];
			this.setViewBet();
		}

		private void setMaxBet()
		{
			if (SlotState.idle != this._mainSlot.state && this._mainSlot.state != SlotState.playingwins)
			{
				return;
			}
			// Jumps to the highest bet and MaxLine. With LoadGame's model that is 200 per line on
			// 9 lines, a stake of 1800.
			this.currentState.currentBet = this._modelGame.BetsList[this._modelGame.BetsList.Length - 1];
			this.currentState.currentLineCount = this._modelGame.MaxLine;
			this._mainSlot.refs.credits.betPerLine = this._modelGame.BetsList[this._modelGame.BetsList.Length - 1];
			this.currentIndex = this._modelGame.BetsList.Length - 1;
			this._mainSlot.refs.credits.linesPlayed = this._modelGame.MaxLine;
			this._slotView.SetLine(this._modelGame.MaxLine);
			this.setViewLines();
			this.setViewBet();
		}

		private void setViewLines()
		{
			// textMaxBet shows the total stake, bet per line times lines; for example, 5 times 9
			// gives 45.
			this._slotView.BotView.textMaxBet.text = (this.currentState.currentBet * this.currentState.currentLineCount).ToString();
		}

		private void setViewBet()
		{
			this._slotView.BotView.textMaxBet.text = (this.currentState.currentBet * this.currentState.currentLineCount).ToString();
			this._slotView.BotView.textBet.text = this.currentState.currentBet.ToString();
		}
	}
}
