/*
 * Chooses one of three configured texts for a culprit. When the condition or the culprit is
 * missing, it logs a warning and returns the alternative text. Otherwise it returns the true or
 * false text according to the condition.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new Description", menuName = "Description/Create Description")]
public class Description : ScriptableObject
{
    [SerializeField]
    private Conditions m_condition;

    [SerializeField]
    private string m_trueText;

    [SerializeField]
    private string m_falseText;

    [SerializeField]
    private string m_altText;

    public string GetDescription(CardCharacter culprit)
    {
        if (m_condition == null)
        {
            Debug.LogWarning("[Description](GetDescription): Condition is null.");
            return m_altText;
        }
        if (culprit == null)
        {
            Debug.LogWarning("[Description](GetDescription): Culprit is null.");
            return m_altText;
        }
        // The condition is evaluated afresh on every call, so the text follows whichever culprit
        // is passed in.
        return m_condition.GetConditions(culprit) ? m_trueText : m_falseText;
    }
}
