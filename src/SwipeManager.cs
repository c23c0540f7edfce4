using System;
using UnityEngine;

/// <summary>
/// Turns a mouse press and release farther apart than minSwipeLength into a swipe in its main
/// direction; a shorter one is a tap and sets LastSwipe to None.
/// </summary>
public class SwipeManager : MonoBehaviour
{
	public static event Action<Swipe, Vector2> OnSwipeDetected;

	public static Swipe LastSwipe = Swipe.None;

	public float minSwipeLength = 50f;

	private Vector2 pressPosition;

	private float pressTime;

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.pressPosition = Input.mousePosition;
			this.pressTime = Time.time;
		}
		if (!Input.GetMouseButtonUp(0))
		{
			return;
		}
		Vector2 distance = (Vector2)Input.mousePosition - this.pressPosition;
		if (distance.magnitude < this.minSwipeLength)
		{
			SwipeManager.LastSwipe = Swipe.None;
			return;
		}
		if (Math.Abs(distance.x) > Math.Abs(distance.y))
		{
			SwipeManager.LastSwipe = (distance.x > 0f) ? Swipe.Right : Swipe.Left;
		}
		else
		{
			SwipeManager.LastSwipe = (distance.y > 0f) ? Swipe.Up : Swipe.Down;
		}
		if (SwipeManager.OnSwipeDetected != null)
		{
			SwipeManager.OnSwipeDetected(SwipeManager.LastSwipe, distance / (Time.time - this.pressTime));
		}
	}
}
