/*
 * Serializable entry of a name, a position and a text, so Unity can store and edit arrays of it.
 */
using System;
using UnityEngine;

namespace SlotCore
{
	[Serializable]
	public class WinBoxItem
	{
		public string Name;

		public Vector3 postition;

		public string text;
	}
}
