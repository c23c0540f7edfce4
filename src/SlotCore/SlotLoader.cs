/*
 * Shows the child named img only while the screen is strictly taller than wide, rechecking every
 * frame. Awake throws if the transform has no such child.
 */
using UnityEngine;

namespace SlotCore
{
	public class SlotLoader : MonoBehaviour
	{
		private GameObject mainGO;

		private bool portraitMode;

		private void Awake()
		{
			this.mainGO = base.transform.FindChild("img").gameObject;
			this.portraitMode = (Screen.width < Screen.height);
			this.mainGO.SetActive(this.portraitMode);
		}

		private void Update()
		{
			if (this.portraitMode != (Screen.width < Screen.height))
			{
				this.portraitMode = (Screen.width < Screen.height);
				this.mainGO.SetActive(this.portraitMode);
			}
		}
	}
}
