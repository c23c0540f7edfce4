/*
 * Scrolls the lobby's pages of game tiles sideways with buttons or swipes, and at start unlocks
 * tiles whose ids the user already owns. Each page change tweens X by stepMove relative to the
 * current position. While the tween runs, the swipe handler is unhooked and the static moving flag
 * is set, which GameView reads to ignore taps. CompleteMove restores both.
 */
using UnityEngine;
using DG.Tweening;
using SlotCore;

public class GamesView : MonoBehaviour 
{
	private Transform mainTransform;

	[SerializeField]
	private SlotButton leftButton;
	[SerializeField]
	private SlotButton rightButton;

	public float stepMove = 10f;
	
	private int currentPage = 1;
	[SerializeField]
	private int allPage = 2;
	
	public static bool moving = false;
	
	[SerializeField]
	private float durationAnimation = 0.25f;
	
	
	void Awake()
	{
		mainTransform = transform;
		SwipeManager.OnSwipeDetected += this.Swipe;

		leftButton.OnClick += ClickLeft;
		rightButton.OnClick += ClickRight;
	}

	void Start()
	{
		var games = GetComponentsInChildren<GameView>();

		foreach(var game in games)
		{
			if(GameCore.Instance.User.OpenGamesIds.Contains(game.id))
				game.Unlock();
		}
	}
	
	void OnDestroy()
	{
		SwipeManager.OnSwipeDetected -= this.Swipe;
		leftButton.OnClick -= ClickLeft;
		rightButton.OnClick -= ClickRight;
	}
	
	
	public void Swipe(Swipe swipeDirection, Vector2 swipeVelocity)
	{
		// A left swipe maps to the next page and a right swipe to the previous one; other
		// directions are ignored.
		if(swipeDirection == global::Swipe.Left)
			ClickRight();
		else if(swipeDirection == global::Swipe.Right)
			ClickLeft();
	}
	
	void OnDisable()
	{
		// Restores the flag and the swipe hook if the object is disabled while a tween is still
		// running.
		if(moving)
			CompleteMove();
	}

	private void ClickLeft()
	{
		if (currentPage > 1)
        {
			currentPage--;
			MoveGames(stepMove);        
        }   
	}

	private void ClickRight()
	{
		if (currentPage < allPage)
        {
			currentPage++;
			MoveGames(-stepMove);            
        }
	}
	
	private void MoveGames(float direction)
    {
        mainTransform.DOMoveX(direction, durationAnimation).OnComplete(CompleteMove).SetEase(Ease.InBack).SetRelative(true);
        SwipeManager.OnSwipeDetected -= this.Swipe;
        moving = true;
    }
	
	private void CompleteMove()
	{
		// Runs once per move: a second tween, or one ending after OnDisable, finds moving cleared.
		if(!moving)
			return;
        SwipeManager.OnSwipeDetected += this.Swipe;
        moving = false;
	}
	
}
