/*
 * A condition that is true when the culprit's blood type char equals BloodType exactly.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new BloodType Description Condition", menuName = "Description/Create Verify BloodType Condition", order = 2)]
public class ConditionVerifyBloodType : Conditions
{
    [Header("What BloodType?")]
    public char BloodType;

    public override bool GetConditions(CardCharacter culprit)
    {
        base.GetConditions(culprit);
        // This is a plain char comparison, so 'a' and 'A' do not match.
        return culprit.BloodType == BloodType;
    }
}
