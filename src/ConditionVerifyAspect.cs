/*
 * A condition that is true when the culprit has at least one of the physical aspects switched on
 * in this asset. The five flags are checked in turn, and the first shared one returns true.
 * Aspects switched off here are ignored, whatever the culprit has.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "new Aspect Description Condition", menuName = "Description/Create Aspect Condition", order = 2)]
public class ConditionVerifyAspect : Conditions
{
    [Header("Has Culprit some of this aspect?")]
    public PhysicalAspects aspects;
    public override bool GetConditions(CardCharacter culprit)
    {
        base.GetConditions(culprit);

        // Example: with Glass and Hat selected, a culprit with only a hat fails the Glass check
        // and returns true at the Hat check.
        if (aspects.Beard)
        {
            if (culprit.Aspect.Beard)
            {
                return true;
            }
        }

        if (aspects.Eyebrows)
        {
            if (culprit.Aspect.Eyebrows)
            {
                return true;
            }
        }

        if (aspects.Glass)
        {
            if (culprit.Aspect.Glass)
            {
                return true;
            }
        }

        if (aspects.Hat)
        {
            if (culprit.Aspect.Hat)
            {
                return true;
            }
        }

        if (aspects.Mustaches)
        {
            if (culprit.Aspect.Mustaches)
            {
                return true;
            }
        }

        // Reached when no selected aspect is shared, or when no aspect is selected at all.
        return false;
    }
}
