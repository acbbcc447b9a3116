/*
 * Tracks win and loss for a round. Enable subscribes to card-kill and next-stage events, and
 * Disable removes the same handlers. Each NextStage resets the state from the stage. Killing the
 * culprit sets a win flag, while killing an innocent spends one miss. CheckCondiction reports a
 * win before checking misses, so a culprit kill counts as a win even when no misses remain.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new GameMode Asset", menuName = "GameMode/Create GameMode", order = 1)]
public class GameModeTinder : GameMode
{
    private bool culpritKilled = false;
    public int MissLeft = 0;
    public override GameModeCondiction CheckCondiction()
    {
        if (culpritKilled)
        {
            return GameModeCondiction.GameWin;
        }
        // Exact equality: with NumbersOfMiss 2, the second innocent kill brings this to 0 and the
        // game is over.
        if (MissLeft == 0)
        {
            return GameModeCondiction.GameOver;
        }
        return GameModeCondiction.Idle;
    }

    public override void Enable()
    {
        EventManager.StartListening<bool>(Globals.Event.CardKilled, OnCardKill);
        EventManager.StartListening<Stage>(Globals.Event.NextStage, StartGameMode);
        culpritKilled = false;
        // A large count keeps CheckCondiction from reporting GameOver before a NextStage event
        // sets the stage's own miss count.
        MissLeft = 1000;
    }

    public override void Disable()
    {
        EventManager.StopListening<bool>(Globals.Event.CardKilled, OnCardKill);
        EventManager.StopListening<Stage>(Globals.Event.NextStage, StartGameMode);
    }

    private void OnCardKill(bool isCulprit)
    {
        if (isCulprit)
        {
            culpritKilled = true;
        }
        else
        {
            MissLeft--;
        }

    }

    private void StartGameMode(Stage stage)
    {
        culpritKilled = false;
        // Each new stage starts with no culprit kill and the stage's configured number of allowed
        // misses.
        MissLeft = stage.NumbersOfMiss;
    }

}
