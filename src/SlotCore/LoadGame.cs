/*
 * Lays out the slot scene for the screen's shape and then starts a SlotController with a fixed
 * model. OnEnable picks a tall or a squarer layout and records the mode. Start, which Unity runs
 * after the first OnEnable, passes that mode on and picks the matching win box.
 */
using UnityEngine;

namespace SlotCore
{
	public class LoadGame : MonoBehaviour
	{
		private ScreenMode mode;

		public WinBoxItem[] winBoxes;

		public Transform mask;

		public Transform slot;

		public float iPadMask = 9.83f;

		public float iPhoneMask = 8.83f;

		private void OnEnable()
		{
			// Divides the long side by the short side, so the ratio is at least 1 in either
			// orientation. For example, 1136x640 gives 1.775 and takes the IPHONE layout, while
			// 1024x768 gives 1.33 and takes IPAD.
			float aspectRatio = (Screen.width <= Screen.height) ? ((float)Screen.height / Screen.width) : ((float)Screen.width / Screen.height);
			if (aspectRatio > 1.4f)
			{
				this.mask.position = new Vector3(-0.05f, this.iPhoneMask, 0f);
				this.mask.localScale = new Vector3(1.15f, 1.15f, 0f);
				this.slot.position = new Vector3(0f, 4.87f, 0f);
				this.slot.localScale = new Vector3(1.2f, 1.2f, 0f);
				this.mode = ScreenMode.IPHONE;
			}
			else
			{
				this.mask.position = new Vector3(-0.05f, this.iPadMask, 0f);
				this.mask.localScale = new Vector3(0.97f, 0.97f, 0f);
				this.slot.position = new Vector3(0f, 5.28f, 0f);
				this.slot.localScale = new Vector3(1f, 1f, 0f);
				this.mode = ScreenMode.IPAD;
			}
		}

		private void Start()
		{
			SlotController slotController = new SlotController();
			SlotModel modelGame = new SlotModel
			{
				MaxLine = 9,
				MinLine = 1,
				BetsList = new int[]
				{
					1,
					2,
					3,
					4,
					5,
					6,
					7,
					8,
					9,
					10,
					15,
					20,
					25,
					50,
					100,
					200
				},
				StepLine = 2
			};
			slotController.Initialization(UnityEngine.Object.FindObjectOfType<Slot>(), modelGame, UnityEngine.Object.FindObjectOfType<SlotView>(), GameCore.Instance.User, this.mode);
			// winBoxes needs at least two entries: index 1 is used for IPAD and index 0 otherwise.
			slotController.SetWinBox((this.mode != ScreenMode.IPAD) ? this.winBoxes[0] : this.winBoxes[1]);
			slotController.StartGame();
		}
	}
}
