/*
 * A condition that is true when the culprit's gender char equals Gender exactly, case included.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new Gender Description Condition", menuName = "Description/Create Verify Gender Condition", order = 2)]
public class ConditionVerifyGender : Conditions
{

    [Header("What Gender?")]
    public char Gender;

    public override bool GetConditions(CardCharacter culprit)
    {
        base.GetConditions(culprit);
        return culprit.Gender == Gender;
    }
}
