/// <summary>
/// Outcome of a game mode: still idle, lost, or won.
/// </summary>
public enum GameModeCondiction
{
	Idle,
	GameOver,
	GameWin
}
