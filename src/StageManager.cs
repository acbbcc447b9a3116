/*
 * Builds a round each time a NextStage event delivers a stage. It first clears the shared card
 * list in UIManager and the stage's innocents. It then picks a random culprit, treats every other
 * listed character as innocent, and makes one card per innocent. Each innocent card's description
 * and evidence texts are worked out against the culprit. The culprit's card is appended last,
 * UIManager is asked to create the cards, and StartGame is triggered.
 */
using UnityEngine;

public class StageManager : MonoBehaviour
{
    private Stage m_currentStage;

    private void OnEnable()
    {
        EventManager.StartListening<Stage>(Globals.Event.NextStage, GetNewStage);
    }

    private void OnDisable()
    {
        EventManager.StopListening<Stage>(Globals.Event.NextStage, GetNewStage);
    }
    public void GetNewStage(Stage stage)
    {
        m_currentStage = stage;
        CreateStage();

    }

    private void CreateStage()
    {
        // Both guards return before anything is cleared, so the cards from the previous stage stay
        // in UIManager.
        if (m_currentStage.Characters == null)
        {
            Debug.LogWarning("[StageManager](CreateStage): No Characters where found in this stage");
            return;
        }
        if (m_currentStage.Characters.List == null || m_currentStage.Characters.List.Count == 0)
        {
            Debug.LogWarning("[StageManager](CreateStage): Characters list is empty!");
            return;
        }

        UIManager.Instance.BasicCardData.Clear();

        m_currentStage.Characters.Innocents.Clear();

        // Random.Range with int arguments excludes the upper bound, so with 5 characters the index
        // is 0 to 4.
        m_currentStage.Culprit = m_currentStage.Characters.List[Random.Range(0, m_currentStage.Characters.List.Count)];

        for (int i = 0; i < m_currentStage.Characters.List.Count; i++)
        {
            // This is a reference comparison: if the same asset appears twice in the list, both
            // entries are left out of the innocents.
            if (m_currentStage.Characters.List[i] == m_currentStage.Culprit)
            {
                continue;
            }

            m_currentStage.Characters.Innocents.Add(m_currentStage.Characters.List[i]);

        }

        BasicCardData currentBasicCard;

        // DescriptionsList and EvidencesList are read by innocent position, so they need at least
        // as many entries as innocents. With 5 characters there are 4 innocents, read at indices 0
        // to 3.
        for (int i = 0; i < m_currentStage.Characters.Innocents.Count; i++)
        {

            // The title is built as name, comma, age, and the final false marks the card as
            // innocent.
            currentBasicCard = new BasicCardData(m_currentStage.Characters.Innocents[i].Name + ", " + m_currentStage.Characters.Innocents[i].Age, m_currentStage.Characters.Innocents[i].BloodType, m_currentStage.Characters.Innocents[i].Gender, m_currentStage.DescriptionsList[i].GetDescription(m_currentStage.Culprit), m_currentStage.EvidencesList[i].GetDescription(m_currentStage.Culprit), m_currentStage.Characters.Innocents[i].Special, m_currentStage.Characters.Innocents[i].Image, false);
            UIManager.Instance.BasicCardData.Add(currentBasicCard);

        }

        // The culprit's card uses only the culprit description, with no evidence text, and true
        // marks it as the culprit. Being added last, it sits at index Innocents.Count.
        currentBasicCard = new BasicCardData(m_currentStage.Culprit.Name + ", " + m_currentStage.Culprit.Age, m_currentStage.Culprit.BloodType, m_currentStage.Culprit.Gender, m_currentStage.CulpritDescription.GetDescription(m_currentStage.Culprit), m_currentStage.Culprit.Special, m_currentStage.Culprit.Image, true);
        UIManager.Instance.BasicCardData.Add(currentBasicCard);

        // The card count comes from the stage's NumbersOfInnocents setting plus one for the
        // culprit, not from the list built above.
        UIManager.Instance.CreateCard(m_currentStage.NumbersOfInnocents + 1);

        // StartGame fires only after the cards have been requested, so listeners see a complete
        // set.
        EventManager.TriggerEvent(Globals.Event.StartGame);
    }
}
