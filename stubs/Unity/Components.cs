// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.Events): the built-in
// components and assets the scripts use. Nothing is drawn; sound is printed.
using UnityEngine.Events;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Object.FindObjectOfType<Camera>(); }
		}
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class Renderer : Behaviour
	{
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Animator : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Debug.Log("[music] " + this.clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("[sound] " + clip.name);
		}

		public void Stop()
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent
	{
		private UnityAction calls;

		public void AddListener(UnityAction call)
		{
			this.calls += call;
		}

		public void Invoke()
		{
			if (this.calls != null)
			{
				this.calls();
			}
		}
	}

	public class UnityEvent<T0>
	{
		private UnityAction<T0> calls;

		public void AddListener(UnityAction<T0> call)
		{
			this.calls += call;
		}

		public void Invoke(T0 arg0)
		{
			if (this.calls != null)
			{
				this.calls(arg0);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// At the end of the frame every object not kept is destroyed and the scene is built.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			Engine.nextScene = sceneName;
		}
	}
}
