/*
 * Shows gamesP when the screen is portrait (width < height) and gamesL otherwise. Awake picks the
 * first layout, and Update swaps them when the orientation flips.
 */
using UnityEngine;

public class EasyModule : MonoBehaviour {
    
	public GameObject gamesL;
    public GameObject gamesP;
    private bool locked;
    private bool stateScreen;

    // Use this for initialization
    void Awake () {
        stateScreen = Screen.width < Screen.height;
        SetGamesState(stateScreen);
    }

    void OnDestroy()
    {
    }
    
	void SetGamesState(bool state)
	{
		gamesL.SetActive(!state);
		gamesP.SetActive(state);
    }

	// Update is called once per frame
	void Update () {
        // Compares against the cached orientation, so SetActive runs only on a change, for example
        // when 1080x1920 rotates to 1920x1080.
        if (Screen.width < Screen.height != stateScreen)
        {
            stateScreen = Screen.width < Screen.height;
            SetGamesState(stateScreen);
        }
	}
	
	
}
