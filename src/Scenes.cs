/// <summary>
/// Scenes by name: each value's name is the name of the scene it loads.
/// </summary>
public enum Scenes
{
	loader2,
	slot
}
