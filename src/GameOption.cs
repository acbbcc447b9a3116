/*
 * An asset holding whether the tutorial is requested. Every object that references the asset sees
 * the same flag, and ChangeTutorialRequest changes it.
 */
using UnityEngine;

[CreateAssetMenu]
public class GameOption : ScriptableObject
{
    [SerializeField]
    private bool m_tutorialRequested;

    public bool TutorialRequested { get { return m_tutorialRequested; } }

    public void ChangeTutorialRequest(bool isTutorialRequested)
    {
        m_tutorialRequested = isTutorialRequested;
    }
}
