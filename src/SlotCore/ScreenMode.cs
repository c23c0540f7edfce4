namespace SlotCore
{
	/// <summary>
	/// Slot screen layout, picked by LoadGame from the aspect ratio.
	/// </summary>
	public enum ScreenMode
	{
		IPHONE,
		IPAD
	}
}
