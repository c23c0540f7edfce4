/// <summary>
/// Two game states; a default StateGame is Lobby (value 0).
/// </summary>
public enum StateGame
{
	Lobby,
	Game
}
