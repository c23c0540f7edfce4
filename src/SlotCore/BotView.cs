/*
 * Holds the slot's bottom-panel controls and exposes them through read-only properties. Awake
 * finds the five line buttons by scene object name and keys them by line count. ShowWin plays the
 * win animation with its text for three seconds, then shows the static win box and hides the win
 * text. SetWinBox moves that box and can change its label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SlotCore
{
	public class BotView : MonoBehaviour
	{
		[SerializeField]
		private SlotButton btnMaxbet;
		[SerializeField]
		private SlotButton btnSpin;
		[SerializeField]
		private SlotButton btnBet;
		[SerializeField]
		private SlotButton btnAutoSpin;
		[SerializeField]
		private SlotButton btnRisk;
		[SerializeField]
		private MeshRenderer goWin;
		[SerializeField]
		private TextMesh txtWin;
		[SerializeField]
		private TextMesh txtBet;
		[SerializeField]
		private TextMesh txtMaxBet;
		[SerializeField]
		private GameObject _SpinLocker;

		private Dictionary<int, SlotButton> btnLines = new Dictionary<int, SlotButton>();

		public Dictionary<int, SlotButton> buttonsLines 
		{
			get
			{
				return btnLines;
			}
		}

		public SlotButton buttonMaxBet
		{
			get{ return btnMaxbet;}
		}

		public SlotButton buttonSpin
		{
			get{ return btnSpin;}
		}

		public SlotButton buttonBet
		{
			get{ return btnBet;}
		}

		public SlotButton buttonAutoSpin
		{
			get{ return btnAutoSpin;}
		}

		public SlotButton buttonRisk
		{
			get{ return btnRisk;}
		}

		public TextMesh textBet
		{
			get{ return txtBet;}
		}

		public TextMesh textMaxBet
		{
			get{ return txtMaxBet;}
		}

		protected void Awake()
		{
            // GameObject.Find searches the whole scene, so each named object must exist and be
            // active when Awake runs; keys 1, 3, 5, 7 and 9 are what SlotView.SetLine matches.
            btnLines.Add(1, GameObject.Find("btnLine1").GetComponent<SlotButton>());
            btnLines.Add(3, GameObject.Find("btnLine3").GetComponent<SlotButton>());
            btnLines.Add(5, GameObject.Find("btnLine5").GetComponent<SlotButton>());
            btnLines.Add(7, GameObject.Find("btnLine7").GetComponent<SlotButton>());
            btnLines.Add(9, GameObject.Find("btnLine9").GetComponent<SlotButton>());
		}


		public void ShowWin(int countsCoins)
		{
			StartCoroutine(iShowWin(countsCoins));
		}

		public void SetWinBox(WinBoxItem param)
		{
            goWin.transform.localPosition = param.postition;
			// An empty text only moves the box and leaves the previous label.
			if(param.text != string.Empty)
			{
				goWin.GetComponent<TextMesh>().text = param.text;
			}
		}
		private IEnumerator iShowWin(int countsCoins)
		{
			Animator anim = goWin.GetComponent<Animator>();
			goWin.enabled = false;
			anim.enabled = true;

			txtWin.text = "WIN : " + countsCoins;

			yield return new WaitForSeconds(3);
			anim.enabled = false;
			goWin.enabled = true;
			// The win text stays hidden afterwards; nothing in this class turns its renderer back
			// on.
			txtWin.GetComponent<MeshRenderer>().enabled = false;
		}

		public void SetActiveAutoSpin(bool state)
		{
			_SpinLocker.SetActive(state);
		}
	}
}
