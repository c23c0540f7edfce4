/// <summary>
/// None is the default and plays nothing.
/// </summary>
public enum SoundEnums
{
	None,
	WIN,
	BARABAN
}
