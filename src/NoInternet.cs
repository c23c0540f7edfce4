/*
 * Removes its own game object when the attached SlotButton is clicked, and unhooks the handler on
 * destroy.
 */
using SlotCore;
using UnityEngine;

public class NoInternet : MonoBehaviour
{
	public SlotButton button;

	private void Start()
	{
		this.button.OnClick += this.Click;
	}

	private void OnDestroy()
	{
		this.button.OnClick -= this.Click;
	}

	private void Click()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
