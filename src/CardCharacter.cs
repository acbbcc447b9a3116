/*
 * A ScriptableObject asset that holds one character's fixed profile, exposed through read-only
 * properties. StageManager reads these values to build the cards. Condition assets test the
 * culprit's age, blood type, gender and physical aspects against their own settings.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new Character Asset", menuName = "Character/Create Character", order = 1)]
public class CardCharacter : ScriptableObject
{
    [SerializeField]
    private string m_name;

    [SerializeField]
    private int m_age;
    /// <summary>
    /// Stored as a single char and matched by exact equality in ConditionVerifyBloodType, so its
    /// case must match the condition asset's value.
    /// </summary>
    [SerializeField]
    private char m_bloodType;

    /// <summary>
    /// Matched by exact char equality in ConditionVerifyGender.
    /// </summary>
    [SerializeField]
    private char m_gender;

    [SerializeField]
    private string m_special;

    [SerializeField]
    private Sprite m_image;

    [SerializeField]
    private PhysicalAspects m_physicalAspects;

    public string Name { get { return m_name; } }
    public int Age { get { return m_age; } }
    public char BloodType { get { return m_bloodType; } }
    public char Gender { get { return m_gender; } }
    public string Special { get { return m_special; } }
    public Sprite Image { get { return m_image; } }
    public PhysicalAspects Aspect { get { return m_physicalAspects; } }

}
