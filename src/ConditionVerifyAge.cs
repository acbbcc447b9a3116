/*
 * A condition that is true when the culprit's age is at least Age. For example, with Age 30, a
 * culprit aged 30 passes and one aged 29 fails.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new Age Description Condition", menuName = "Description/Create Verify Age Condition", order = 2)]
public class ConditionVerifyAge : Conditions
{

    [Header("Is Culprit >= this Age?")]
    public int Age;

    public override bool GetConditions(CardCharacter culprit)
    {
        base.GetConditions(culprit);
        return culprit.Age >= Age;
    }
}
