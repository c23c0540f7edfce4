using UnityEngine;


/// <summary>
/// Per-symbol settings are hidden from the Inspector, so they are set from code.
/// </summary>
public class SlotSymbol : MonoBehaviour {
	[HideInInspector]
	public bool isWild = false;
	[HideInInspector]
	public int clampPerReel = 0;
	[HideInInspector]
	public int clampTotal;
	[HideInInspector]
	public int symbolIndex;
	
	[HideInInspector]
	public bool perReelFrequency = false;
	[HideInInspector]
	public int reelIndex = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
