/*
 * Groups global constants, though only Event holds values so far: the event-name strings.
 */
using UnityEngine;

/// <summary>
/// Implements some red flag globals
/// </summary>
public class Globals{
	#region Tags
	public class Tags{
	}
	#endregion

	#region Events
	/// <summary>
	/// Each field maps a readable name to an event string, and the two can differ, as NextStage
	/// maps to OnThrowNextStage.
	/// </summary>
	public class Event {
	    public const string StartGame = "OnStartGame";
        public const string PauseGame = "OnPauseGame";
        public const string NextStage = "OnThrowNextStage";
		public const string GameWin = "OnGameWin";
		public const string GameOver = "OnGameOver";
		public const string CardKilled = "OnCardKilled";
        public const string CardSwiped = "OnCardSwiped";
	    public const string StartTutorial = "OnTutorialRequested";
    }
	#endregion

	#region Layers
	public class Layers{
	}
	#endregion
}
