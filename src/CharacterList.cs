/*
 * An asset holding a stage's character pool plus an Innocents list that is created on first
 * access. StageManager clears and refills that list each stage.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "new Character List Asset", menuName = "Character/Create Character List", order = 2)]
public class CharacterList : ScriptableObject
{
    public List<CardCharacter> List;
    /// <summary>
    /// Private and not marked for serialization, so it holds only runtime data and is not saved
    /// with the asset.
    /// </summary>
    private List<CardCharacter> m_innocents;

    public List<CardCharacter> Innocents
    {
        get
        {
            if (m_innocents == null)
            {
                m_innocents = new List<CardCharacter>();
            }
            return m_innocents;
        }
    }
}
