using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the stages: throws each one, reads the game mode after every kill and opens the win or lose
/// screen.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager m_instance = null;

    [SerializeField]
    private List<Stage> m_stages = null;
    [SerializeField]
    private GameMode m_gameMode = null;
    [SerializeField]
    private GameOption m_gameOption = null;

    private GameState m_gameState;
    private int m_stageIndex;

    public static GameManager Instance { get { return m_instance; } }

    private void Awake()
    {
        m_instance = this;
    }

    private void Start()
    {
        // The game mode listens first, so it has counted a kill before OnCardKill reads it.
        m_gameMode.Enable();
        EventManager.StartListening<bool>(Globals.Event.CardKilled, OnCardKill);

        if (m_gameOption.TutorialRequested)
        {
            EventManager.TriggerEvent(Globals.Event.StartTutorial);
        }
        ThrowStage();
    }

    private void OnDestroy()
    {
        EventManager.StopListening<bool>(Globals.Event.CardKilled, OnCardKill);
        m_gameMode.Disable();
    }

    public void PauseGame()
    {
        Time.timeScale = 0;
        EventManager.TriggerEvent(Globals.Event.PauseGame);
    }

    /// <summary>
    /// Called with the screen covered: the next stage after a win, the same one again otherwise.
    /// </summary>
    public void NextStage()
    {
        UIManager.Instance.DisableAllScreen();
        if (m_gameState == GameState.Win)
        {
            m_stageIndex = (m_stageIndex + 1) % m_stages.Count;
        }
        ThrowStage();
        ScreenFader.Instance.FadeOut();
    }

    private void ThrowStage()
    {
        m_gameState = GameState.Running;
        EventManager.TriggerEvent(Globals.Event.NextStage, m_stages[m_stageIndex]);
    }

    private void OnCardKill(bool isCulprit)
    {
        if (m_gameState != GameState.Running)
        {
            return;
        }
        switch (m_gameMode.CheckCondiction())
        {
            case GameModeCondiction.GameWin:
                m_gameState = GameState.Win;
                UIManager.Instance.ToggleWinScreen();
                break;
            case GameModeCondiction.GameOver:
                m_gameState = GameState.Stoped;
                UIManager.Instance.ToggleLoseScreen();
                break;
        }
    }
}
