/*
 * Shows the user's coin total and animates changes. CHANGE_COINS carries the new total, HOTween
 * eases tweenMoney toward it over 0.5 s, and each tween update rewrites the text with thousands
 * separators.
 */
using UnityEngine;
using Holoville.HOTween;

public class CoinsView : MonoBehaviour {

	 public TextMesh txtCoins;

	/// <summary>
	/// The tween finds this field by the name string in TweenMoney, so renaming it breaks the
	/// animation.
	/// </summary>
	public int tweenMoney;
	
	public void Awake()
	{
		txtCoins.text = GameCore.Instance.User.Coins.ToString();
		tweenMoney = GameCore.Instance.User.Coins;
		GameEvents.addListener(GameEvents.CHANGE_COINS, ChangeCoins);
		
		
	}
	
	void OnDestroy()
	{
		GameEvents.removeListener(GameEvents.CHANGE_COINS, ChangeCoins);
	}
	
	void ChangeCoins(object data)
	{
		TweenMoney((int)data, EaseType.EaseOutQuad);
	}
	
	
	private void TweenMoneyUpdate()
	{
		txtCoins.text = tweenMoney.ToString("#,##0");
	}
	
	private void TweenMoney(int val, EaseType easeType)
	{
		TweenParms conf = new TweenParms()
			.Prop("tweenMoney", val)       
				.Ease(easeType)
				.OnUpdate(TweenMoneyUpdate);
		
		HOTween.To(this, 0.5f, conf);
	}
}
