/*
 * Designer-made asset for one stage: the culprit and its description, allowed misses, how many
 * innocents to spawn, and their description, evidence and character pools.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(
    menuName = "Stage/Create Stage",
    order = 2,
    fileName = "new Stage Asset")]
public class Stage : ScriptableObject
{
    [Header("Drag Culprit")]
    public CardCharacter Culprit;

    [Header("Description")]
    public Description CulpritDescription;

    [Space(20)]
    [Header("Nubers of miss before game over")]

    public int NumbersOfMiss;

    [Space(20)]
    [Header("Numbers of Innocents to instantiate")]
    public int NumbersOfInnocents;

    [Space(20)]
    [Header("List of Descriptions of innocents")]
    public List<Description> DescriptionsList;

    /// <summary>
    /// Evidence entries reuse the Description type rather than a separate one.
    /// </summary>
    [Space(20)]
    [Header("List of Evidences of innocents")]
    public List<Description> EvidencesList;

    [Space(20)]
    [Header("List of innocents")]
    public CharacterList Characters;
}
