/*
 * Drives the in-game card HUD as a scene singleton. It passes kill and skip button presses to the
 * swipe view as right and left auto-swipes. It also keeps the innocents-remaining and
 * card-position counters in step with game events. OnStartStage must run before any swipe or kill,
 * because it seeds both counters from the stage and the other handlers only adjust them. Result,
 * pause and tutorial screens are shown or toggled on demand, and each method that touches one
 * checks for a null reference first.
 */
using System.Collections.Generic;
using SwipeableView;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Singleton instance. (set onAwake)
    /// </summary>
    private static UIManager m_instance = null;

    [SerializeField]
    private Text m_nCards = null;
    [SerializeField]
    private Text m_innocentsRemainingText = null;
    [SerializeField]
    private Sprite m_baseTestSprite = null;

    [Header("Alternative Screen")]
    [SerializeField]
    private GameObject m_winScreen = null;
    [SerializeField]
    private GameObject m_loseScreen = null;
    [SerializeField]
    private GameObject m_pauseScreen = null;
    [SerializeField]
    private GameObject m_tutorialScreen = null;
    private UISwipeView m_swipeableView = null;

    private List<BasicCardData> m_basicCardData = new List<BasicCardData>();
    public static UIManager Instance { get { return m_instance; } }
    /// <summary>
    /// Recreates the list if it was set to null, so readers never get null; CreateCard reads the
    /// field directly instead.
    /// </summary>
    public List<BasicCardData> BasicCardData { get { if (m_basicCardData == null) { m_basicCardData = new List<BasicCardData>(); } return m_basicCardData; } set { m_basicCardData = value; } }
    public Text CardText { get { return m_nCards; } }

    /// <summary>
    /// Starts at the stage's allowed misses and drops by one for each innocent kill.
    /// </summary>
    private int m_innocentRemaining;
    /// <summary>
    /// One-based position of the current card, displayed as position/total.
    /// </summary>
    private int m_swipeIndex;
    private int m_maxCard;
    private void Awake()
    {
        //makes singleton
        if (m_instance == null)
        {
            m_instance = this;
        }
        else if (Instance != this)
        {
            // A second instance destroys its whole GameObject, leaving the first one as Instance.
            Destroy(gameObject);
        }

        // Looked up once here; CreateCard and the click handlers use it without a null check.
        m_swipeableView = FindObjectOfType<UISwipeView>();
    }

    private void OnEnable()
    {
        // Each subscription is paired with one in OnDisable, so a disabled manager stops updating
        // the HUD.
        EventManager.StartListening<bool>(Globals.Event.CardKilled, OnCardKill);
        EventManager.StartListening(Globals.Event.CardSwiped, OnCardSwiped);
        EventManager.StartListening<Stage>(Globals.Event.NextStage, OnStartStage);
        EventManager.StartListening (Globals.Event.StartTutorial, StartTutorial);
        EventManager.StartListening (Globals.Event.PauseGame, StartPause);
    }

    private void OnDisable()
    {
        EventManager.StopListening<bool>(Globals.Event.CardKilled, OnCardKill);
        EventManager.StopListening(Globals.Event.CardSwiped, OnCardSwiped);
        EventManager.StopListening<Stage>(Globals.Event.NextStage, OnStartStage);
        EventManager.StopListening (Globals.Event.StartTutorial, StartTutorial);
        EventManager.StopListening (Globals.Event.PauseGame, StartPause);
    }
    public void CreateCard(int cardLenght)
    {
        m_swipeableView.UpdateData(m_basicCardData);
    }

    /// <summary>
    /// When Button Kill Event
    /// </summary>
    public void OnClickKill()
    {
        m_swipeableView.AutoSwipeTo(Direction.Right);
    }

    public void OnClickSwipe()
    {
        m_swipeableView.AutoSwipeTo(Direction.Left);
    }

    public void ToggleWinScreen()
    {
        if (m_winScreen == null)
        {
            Debug.LogWarning("[UIManager](ToggleWinScreen): Win Screen is null.");
            return;
        }
        m_winScreen.SetActive(!m_winScreen.activeSelf);
    }

    public void ToggleLoseScreen()
    {
        if (m_loseScreen == null)
        {
            Debug.LogWarning("[UIManager](ToggleLoseScreen): Lose Screen is null.");
            return;
        }
        m_loseScreen.SetActive(!m_loseScreen.activeSelf);
    }


    public void DisableAllScreen()
    {
        // Hides only the win, lose and pause screens; the tutorial screen is left as it is.
        if (m_winScreen != null && m_winScreen.activeSelf)
        {
            m_winScreen.SetActive(false);
        }

        if (m_loseScreen != null && m_loseScreen.activeSelf)
        {
            m_loseScreen.SetActive(false);
        }

        if (m_pauseScreen != null && m_pauseScreen.activeSelf)
        {
            m_pauseScreen.SetActive(false);
        }
    }

    private void OnStartStage(Stage stage)
    {
        m_innocentRemaining = stage.NumbersOfMiss;
        m_innocentsRemainingText.text = m_innocentRemaining.ToString();

        // Resets to the first card, so a stage with 5 characters shows 1/5.
        m_swipeIndex = 1;
        m_maxCard = stage.Characters.List.Count;
        m_nCards.text = m_swipeIndex + "/" + m_maxCard;
    }

    private void OnCardKill(bool isCulprit)
    {
        if (isCulprit)
        {
            // Killing the culprit leaves the count unchanged.
            return;
        }

        // There is no lower bound here, so the displayed count can fall below zero.
        m_innocentRemaining--;
        m_innocentsRemainingText.text = m_innocentRemaining.ToString();
    }

    private void OnCardSwiped()
    {
        // Advances and wraps around. With 3 cards it goes 1→2→3, then (3+1)%4 gives 0, which the
        // clamp raises back to 1.
        m_swipeIndex = Mathf.Clamp((m_swipeIndex + 1) % (m_maxCard + 1), 1, m_maxCard);
        m_nCards.text = m_swipeIndex.ToString() + "/" + m_maxCard;
    }

    private void StartTutorial()
    {
        if (m_tutorialScreen == null)
        {
            Debug.LogWarning("[UIManager](StartTutorial): No tutorial screen gameobject found!");
            return;
        }

        // Shows the screen without toggling, so repeated events keep it visible.
        m_tutorialScreen.SetActive(true);
    }

    private void StartPause()
    {
        if (m_pauseScreen == null)
        {
            Debug.LogWarning("[UIManager](StartPause): No pause screen gameobject found!");
            return;
        }

        // Unlike the toggles, this always activates the screen; DisableAllScreen is the method
        // here that hides it.
        m_pauseScreen.SetActive(true);
    }
}
