/*
 * A lobby game tile whose mouse handlers act after a 0.1 s delay. A click on a locked tile with
 * focus buys it if the user has the cost in coins. A click on an unlocked tile with focus loads
 * the scene named by scene, unless GamesView.moving is set. Focus is set only when hovering with
 * no swipe recorded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;

public class GameView : MonoBehaviour {

	public Scenes scene;

	public int cost;
	public int id;
	public bool open = false;

	public bool focus = false;


	[SerializeField]
	private GameObject goLock;

	[SerializeField]
	private TextMesh txtCost;

	void Awake()
	{
		txtCost.text = cost.ToString();
		GameEvents.addListener(GameEvents.UNLOCK_GAME, Unlock);
	}

	void OnDestroy()
	{
		GameEvents.removeListener(GameEvents.UNLOCK_GAME, Unlock);
	}
	
	void OnMouseUp()
	{
		StartCoroutine(WaitFrame(() => 
		{
				if(!open && focus)
				{
					if (GameCore.Instance.User.Coins >= cost)
					{
						GameCore.Instance.User.Coins -= cost;
						GameCore.Instance.User.OpenGamesIds.Add(id);
						GameEvents.Dispatch(GameEvents.UNLOCK_GAME, id);
					}

					return;
				}

				if(focus && !GamesView.moving)
				{
					SceneManager.LoadScene(scene.ToString());
				}
			}));
	}

	void OnMouseEnter()
	{
		StartCoroutine(WaitFrame(() =>
        {
            if (SwipeManager.LastSwipe == Swipe.None)
            {
                focus = true;
            }
        }));
	}

	void OnMouseExit()
	{
		focus = false;
	}


	private IEnumerator WaitFrame(System.Action callback)
	{
		yield return new WaitForSeconds(0.1f);
		callback();
	}

	public void Unlock(object data = null)
	{
		// A null payload always unlocks, which GamesView.Start uses for saved ids. The id sent by
		// a purchase unlocks only the tile with that id.
		if(data == null || (int)data == id)
		{
			goLock.SetActive(false);
			open = true;
		}
	}

}
