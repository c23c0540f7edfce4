/*
 * Exposes the top panel's shop, lobby, settings, info and bonus buttons and the bank text through
 * read-only properties. SlotView wires the info and shop buttons.
 */
using UnityEngine;

namespace SlotCore
{
	public class TopView : MonoBehaviour
	{
		[SerializeField]
		private SlotButton btnShop;

		[SerializeField]
		private SlotButton btnLobby;

		[SerializeField]
		private SlotButton btnSetting;

		[SerializeField]
		private SlotButton btnInfo;

		[SerializeField]
		private SlotButton btnBonus;

		[SerializeField]
		private TextMesh txtBank;

		public SlotButton buttonShop
		{
			get { return btnShop;}
		}

		public SlotButton buttonLobby
		{
			get { return btnLobby;}
		}

		public SlotButton buttonSetting
		{
			get { return btnSetting;}
		}

		public SlotButton buttonInfo
		{
			get { return btnInfo;}
		}

		public SlotButton buttonBonus
		{
			get { return btnBonus;}
		}

		public TextMesh textBank
		{
			get { return txtBank;}
		}
	}
}
