// Stand-in for the DOTween tweening plug-in (DG.Tweening): moves a transform's x over the engine's
// frames, from where it is when the tween starts.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease
	{
		Linear,
		InBack
	}

	public class Tweener
	{
		private Action complete;

		private Ease ease;

		private bool relative;

		internal Tweener(Transform target, float endValue, float duration)
		{
			float start = 0f;
			float elapsed = -1f;
			Engine.tickers.Add(delegate
			{
				if (target == null)
				{
					return false;
				}
				if (elapsed < 0f)
				{
					elapsed = 0f;
					start = target.position.x;
					endValue += this.relative ? start : 0f;
				}
				elapsed += Time.deltaTime;
				float t = Math.Min(1f, elapsed / duration);
				float eased = (this.ease == Ease.InBack) ? (t * t * (2.70158f * t - 1.70158f)) : t;
				Vector3 position = target.position;
				position.x = start + (endValue - start) * eased;
				target.position = position;
				if (t < 1f)
				{
					return true;
				}
				if (this.complete != null)
				{
					this.complete();
				}
				return false;
			});
		}

		/// <summary>
		/// Runs once, at the end.
		/// </summary>
		public Tweener OnComplete(Action action)
		{
			this.complete = action;
			return this;
		}

		public Tweener SetEase(Ease ease)
		{
			this.ease = ease;
			return this;
		}

		/// <summary>
		/// The end value becomes an offset from where the transform is when the tween starts.
		/// </summary>
		public Tweener SetRelative(bool isRelative)
		{
			this.relative = isRelative;
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return new Tweener(target, endValue, duration);
		}
	}
}
