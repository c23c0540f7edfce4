/*
 * Gamble screen. Show opens it with the stake and a target of twice the stake, paints the row of
 * recent results from the history list, and puts iconsCard[0] on the main card. ShowCard later
 * swaps the main card to a sprite by index.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SlotCore
{
	public class RiskView : MonoBehaviour
	{

		[SerializeField]
		private Sprite[] iconsCard;
		[SerializeField]
		 private SpriteRenderer[] cards;


		[SerializeField]
		 private SlotButton btnBlackCard;
		[SerializeField]
		 private SlotButton btnRedCard;
		[SerializeField]
		 private SlotButton btnClose;
		[SerializeField]
		 private SpriteRenderer mainCard;
		[SerializeField]
		 private TextMesh txtCurrentMoney;
		[SerializeField]
		 private TextMesh txtNextMoney;

		public SlotButton buttonBlackCard
		{
			get {return btnBlackCard;}
		}

		public SlotButton buttonRedCard
		{
			get{ return btnRedCard;}
		}

		public SlotButton buttonClose
		{
			get{ return btnClose;}
		}

		

		public TextMesh textCurrentMoney
		{
			get{ return txtCurrentMoney;}
		}

		public TextMesh textNextMoney
		{
			get{ return txtNextMoney;}
		}


		private void ShowStack(List<int> stack)
		{
			int counter = 0;
			// Walks the history newest first and fills cards from index 0, stopping when the row
			// is full. For example, stack [1,2,1] with two slots gives iconsCard[1] then
			// iconsCard[2].
			for(int i = stack.Count - 1; i >= 0; i--)
			{
				if(counter + 1 > cards.Length)
				{
					break;
				}
				// Value 1 selects iconsCard[1]; every other value selects iconsCard[2].
				cards[counter].sprite = stack[i] == 1 ? iconsCard[1] : iconsCard[2];

				counter++;
			}
		}
		
			
		public void Show(int currentMoney, List<int> stack)
		{
			gameObject.SetActive(true);
			txtCurrentMoney.text = "Gamble Amount" + "\n" + currentMoney;
			textNextMoney.text = "Gamble to Win" + "\n" + (currentMoney * 2);
			ShowStack(stack);
			mainCard.sprite = iconsCard[0];
		}

		public void Close()
		{
			gameObject.SetActive(false);
		}

		public void ShowCard(int card)
		{
			mainCard.sprite = iconsCard[card];
		}
	}
}
