/*
 * Info popup that hides itself on Start, opens through ShowWindow and closes from its close
 * button.
 */
using UnityEngine;

namespace SlotCore
{
	public class SlotInfoView : MonoBehaviour
	{
		[SerializeField]
		private SlotButton btnClose;

		public SlotButton buttonClose
		{
			get{ return btnClose;}
		}

		void Start()
		{
			gameObject.SetActive(false);
			buttonClose.OnClick += Close;
		}

		void OnDestroy()
		{
			buttonClose.OnClick -= Close;
		}

		private void Close()
		{
			gameObject.SetActive(false);
		}

		public void ShowWindow()
		{
			gameObject.SetActive(true);
		}
	}
}
