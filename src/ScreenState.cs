/// <summary>
/// Two orientations; a default ScreenState is Portrait (value 0).
/// </summary>
public enum ScreenState
{
	Portrait,
	Landscape
}
