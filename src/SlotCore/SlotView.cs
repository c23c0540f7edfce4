/*
 * Root of a slot screen. Initialization reparents the given bottom and top panels under their
 * anchors, resets their local position and scale, caches their views and hooks the info and shop
 * buttons. Other calls forward to BotView. Shop clicks either trigger the linked UI button or
 * spawn the no-internet prefab, and purchase results reach callBackBuy as the product id.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System;

namespace SlotCore
{
	public class SlotView : MonoBehaviour
	{
		private BotView _botView;
		private TopView _topView;

		[SerializeField]
		private Transform parentBotView;
		[SerializeField]
		private Transform parentTopView;

		[SerializeField]
		private SlotInfoView _slotInfoView;

		[SerializeField]
		private Button btnClickBuy;

		[SerializeField]
		private IAPButton btnCallBackBuy;

		public System.Action<string> callBackBuy;

		public BotView BotView
		{
			get{ return _botView;}
		}

		public TopView TopView
		{
			get{ return _topView;}
		}

	
		/// <summary>
		/// Must run before any other method here, OnDestroy included, since they all use the cached
		/// views.
		/// </summary>
		public void Initialization(Transform botView, Transform topView)
		{
			botView.parent = parentBotView;
			topView.parent = parentTopView;

			botView.localPosition = Vector3.zero;
			topView.localPosition = Vector3.zero;

			botView.localScale = Vector3.one;
			topView.localScale = Vector3.one;

			_botView = botView.GetComponent<BotView>();
			_topView = topView.GetComponent<TopView>();

			_topView.buttonInfo.OnClick += _slotInfoView.ShowWindow;
			_topView.buttonShop.OnClick += ClickShop;
		}


		void OnDestroy()
		{
			_topView.buttonInfo.OnClick -= _slotInfoView.ShowWindow;
			_topView.buttonShop.OnClick -= ClickShop;
		}


		public void SetWinBox(WinBoxItem param)
		{
			_botView.SetWinBox(param);
		}

		public void CallBackBuy(Product p)
		{
			if (callBackBuy != null)
			{
				callBackBuy(p.definition.id);
			}
		}

		private void ClickShop()
		{
			if (InternetChecker.IsInternet())
			{
				btnClickBuy.onClick.Invoke();
			}
			else
			{
				var go = Instantiate(Resources.Load<GameObject>(Paths.NO_INTERNET_PREFAB), Camera.main.transform.position + new Vector3(0, 0, 1), Quaternion.identity);
				go.transform.localScale = new Vector3(3, 3, 1);
			}
		}

		public void SetLine(int line)
		{
			// Highlights only the button keyed by line. For example, SetLine(5) activates btnLine5
			// and resets 1, 3, 7 and 9, while a value with no key resets all five.
			foreach(var pair in _botView.buttonsLines)
			{
				if(pair.Key != line)
					pair.Value.Disable();
				else
					pair.Value.Activate();
			}
		}

		public void SetActiveAutoSpin(bool state)
		{
			_botView.SetActiveAutoSpin(state);
		}

		public void ShowWin(int countsCoins)
		{
			_botView.ShowWin(countsCoins);
		}
	}
}
