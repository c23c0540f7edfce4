/*
 * Shows the Portrait object only while the screen is strictly taller than wide, rechecking every
 * frame; a square screen hides it.
 */
using UnityEngine;

public class PortraitLoader : MonoBehaviour
{
	public GameObject Portrait;

	private bool state;

	private void Awake()
	{
		this.state = Screen.width < Screen.height;
		this.Portrait.SetActive(this.state);
	}

	private void Update()
	{
		if ((Screen.width < Screen.height) != this.state)
		{
			this.state = (Screen.width < Screen.height);
			this.Portrait.SetActive(this.state);
		}
	}
}
