/*
 * Drives the bonus button and its countdown. A click raises CLICK_BONUS only while
 * EventsManager.BonusTimer is null. BONUS_SET_TIMER shows the timer object, RESPAWN_BONUS hides it
 * and clears the timer, and Update writes the remaining time each frame while a timer exists.
 */
using UnityEngine;
using SlotCore;

public class BonusView : MonoBehaviour
{
    public GameObject goTimer;
	public SlotButton btnBonus;
	public TextMesh txtTimer;
	
	void Start () 
	{
		btnBonus.OnClick += ClickButton;
		GameEvents.addListener(GameEvents.RESPAWN_BONUS, RespawnBonus);
		GameEvents.addListener(GameEvents.BONUS_SET_TIMER, SetTimer);
        
		// Restores the timer display when this view starts while a bonus countdown is already
		// running.
		if(EventsManager.BonusTimer != null)
		{
			SetTimer(null);
		}
	}

	void OnDestroy()
	{
		btnBonus.OnClick -= ClickButton;
		GameEvents.removeListener(GameEvents.RESPAWN_BONUS, RespawnBonus);
		GameEvents.removeListener(GameEvents.BONUS_SET_TIMER, SetTimer);
	}

	public void SetTimer(object data)
	{
		goTimer.SetActive(true);
	}

	private void ClickButton()
	{
        if (EventsManager.BonusTimer == null)
        {
            GameEvents.Dispatch(GameEvents.CLICK_BONUS, null);
        }
	}

    private void RespawnBonus(object data)
    {
        goTimer.SetActive(false);
        EventsManager.BonusTimer = null;
    }

	void Update()
	{
		if(EventsManager.BonusTimer != null)
		{
			txtTimer.text = EventsManager.BonusTimer.GetTimeString("MM:SS");
		}
	}
}
