// Stand-in for the HOTween tweening plug-in (Holoville.HOTween): moves one named public field of a
// target from its value to the given one over the engine's frames.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum EaseType
	{
		EaseOutQuad
	}

	public class TweenParms
	{
		internal string property;

		internal double endValue;

		internal Action onUpdate;

		public TweenParms Prop(string propertyName, object endValue)
		{
			this.property = propertyName;
			this.endValue = Convert.ToDouble(endValue);
			return this;
		}

		/// <summary>
		/// EaseOutQuad is the only ease there is.
		/// </summary>
		public TweenParms Ease(EaseType easeType)
		{
			return this;
		}

		public TweenParms OnUpdate(Action callback)
		{
			this.onUpdate = callback;
			return this;
		}
	}

	public static class HOTween
	{
		/// <summary>
		/// Calls the update callback each step and lands exactly on the end value; stops when the target is destroyed.
		/// </summary>
		public static void To(object target, float duration, TweenParms parms)
		{
			FieldInfo field = target.GetType().GetField(parms.property);
			double start = Convert.ToDouble(field.GetValue(target));
			UnityEngine.Object unityTarget = target as UnityEngine.Object;
			float elapsed = 0f;
			Engine.tickers.Add(delegate
			{
				if ((object)unityTarget != null && unityTarget == null)
				{
					return false;
				}
				elapsed += Time.deltaTime;
				double t = Math.Min(1.0, elapsed / duration);
				field.SetValue(target, Convert.ChangeType(start + (parms.endValue - start) * (1 - (1 - t) * (1 - t)), field.FieldType));
				if (parms.onUpdate != null)
				{
					parms.onUpdate();
				}
				return t < 1.0;
			});
		}
	}
}
