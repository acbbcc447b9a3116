/// <summary>
/// Whether the game is running, stopped, or won.
/// </summary>
public enum GameState
{
    Running,
    Stoped,
	Win
}
