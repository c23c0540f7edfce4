/*
 * Lobby shop button: with a connection it invokes the linked UI button's click. Without one it
 * spawns the no-internet prefab one unit in front of the main camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using SlotCore;
using System;

public class LobbyView : MonoBehaviour
{
	[SerializeField]
	private SlotButton btnShop;

	public SlotButton buttonShop
	{
		get{ return btnShop;}
	}

	[SerializeField]
	private Button btnClickBuy;

	[SerializeField]
	private IAPButton btnCallBackBuy;

	public System.Action<string> callBackBuy;

	void Awake()
	{
		buttonShop.OnClick += ClickShop;
	}

	void OnDestroy()
	{
		buttonShop.OnClick -= ClickShop;
	}

	public void CallBackBuy(Product p)
	{
		// Grants a flat 2000 coins for any purchased product; the product argument is not read.
		GameCore.Instance.User.AddBalance(2000);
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
			go.transform.localScale = new Vector3(1.7f, 1.7f, 1);
		}
	}
}
