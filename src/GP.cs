/// <summary>
/// Holds three string constants, RED, GAME and PUSH, each equal to its own name.
/// </summary>
public class GP
{
	public const string RED = "RED";

	public const string GAME = "GAME";

	public const string PUSH = "PUSH";
}
