using SlotCore;
using System;
using UnityEngine;

public class NoInternet : MonoBehaviour
{
	public SlotButton button;

	private void Start()
	{
		// Closing the notice destroys it. OnDestroy unsubscribes, which works because delegates
		// compare by target and method.
		this.button.OnClick = (Action)Delegate.Combine(this.button.OnClick, new Action(this.Click));
	}

	private void OnDestroy()
	{
		this.button.OnClick = (Action)Delegate.Remove(this.button.OnClick, new Action(this.Click));
	}

	private void Click()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
