/*
 * Holds one character card's data: name, blood type and sex as single characters, description,
 * special text, evidence, portrait sprite, culprit flag and death flag. Name, blood type, sex and
 * portrait are set once by a constructor and exposed read-only. The other fields can be changed
 * later, which the card view uses to mark a killed card.
 */
using UnityEngine;

public class BasicCardData
{
    private string m_name;
    private Sprite m_avater;
    private string m_description;
    
    char m_bloodType;
    char m_sex;
    bool m_isCulprit;

    bool m_isDeath;
    string m_special;

    string m_evidance;

    /// <summary>
    /// Leaves evidence null. Neither constructor sets the death flag, so every card starts alive
    /// until IsDeath is set.
    /// </summary>
    public BasicCardData(string _name, char _bloodType, char _sex, string _description, string _special, Sprite _avater, bool _isCulprit)
    {
        m_name = _name;
        m_bloodType = _bloodType;
        m_sex = _sex;
        m_description = _description;
        m_special = _special;
        m_avater = _avater;
        m_isCulprit = _isCulprit;
    }
    /// <summary>
    /// Same as the first constructor, but also stores the evidence text.
    /// </summary>
    public BasicCardData(string _name, char _bloodType, char _sex, string _description, string _evidance, string _special, Sprite _avater, bool _isCulprit)
    {
        m_name = _name;
        m_bloodType = _bloodType;
        m_sex = _sex;
        m_description = _description;
        m_evidance = _evidance;
        m_special = _special;
        m_avater = _avater;
        m_isCulprit = _isCulprit;
    }

    public string Name
    {
        get { return m_name; }
    }

    public char BloodType
    {
        get { return m_bloodType; }
    }

    public char SexType
    {
        get { return m_sex; }
    }

    public string Description
    {
        get { return m_description; }
        set { m_description = value; }
    }

    public Sprite Avatar
    {
        get { return m_avater; }
    }

    public bool IsCulprit
    {
        get { return m_isCulprit; }
        set { m_isCulprit = value; }
    }
    
     public string Evidance
    {
        get { return m_evidance; }
        set { m_evidance = value; }
    }
    
    public string Special
    {
        get { return m_special; }
        set { m_special = value; }
    }

    public bool IsDeath
    {
        get { return m_isDeath; }
        set { m_isDeath = value; }
    }
}
