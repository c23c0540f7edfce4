/*
 * Sprite-based clickable used across the slot screens. On mouse down an active button fires
 * OnClick and plays its sound. It then either flips between its two sprites (changeState), or runs
 * a press effect and locks itself for delayClick seconds.
 */
using UnityEngine;
using System.Collections;

namespace SlotCore
{
	public class SlotButton : MonoBehaviour
	{
        public bool animState = true;
        public bool activate = true;
        public SoundEnums typeSound;
        public System.Action OnClick;
		public Sprite[] clickState;
		public bool toggle = false;
		public bool changeState = false;
		private bool stateActive = true;
		public float delayClick = 0;

		private Transform mainTransform;
		private SpriteRenderer render;

		void Awake()
		{
			mainTransform = transform;
			render = GetComponent<SpriteRenderer>();
		}

		void OnMouseDown()
		{
            if (!activate)
            {
                return;
            }

            if(OnClick != null)
            {
                OnClick();
            }

            if (GlobalSound.Instance != null)
            {
                GlobalSound.Instance.PlaySound(typeSound);
            }

            // Handlers and sound still run when animState is false; only the visuals and the
            // lockout are skipped.
            if (!animState)
            {
                return;
            }

          

            
            if(changeState)
			{
				ChangeState();
				return;
			}

			StartCoroutine(ShowAnimation());
            StartCoroutine(DisableButton());
            
        }

		/// <summary>
		/// Shrinks the button to 90% and shows clickState[1] for 0.1 s. With toggle set, the
		/// pressed sprite remains after the scale is restored.
		/// </summary>
		IEnumerator ShowAnimation()
		{
			var oldScale = mainTransform.localScale;
			mainTransform.localScale *= 0.9f;
			render.sprite = clickState[1];
			yield return new WaitForSeconds(0.1f);
			if(toggle == false)
			{
				render.sprite = clickState[0];
			}
			mainTransform.localScale = oldScale;
		}

        IEnumerator DisableButton()
        {
            activate = false;
            yield return new WaitForSeconds(delayClick);
            activate = true;
        }

		public void Activate()
		{
			render.sprite = clickState[1];
		}

		public void Disable()
		{
			render.sprite = clickState[0];
		}

		public void ChangeState()
		{
			// stateActive starts true, so the first flip shows the pressed sprite and the second
			// shows the normal one.
			stateActive = !stateActive;
			
			if(stateActive)
				Disable();
			else
				Activate();
		}
	}
}
