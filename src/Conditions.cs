/*
 * Base condition asset: it returns false for a null culprit and true otherwise. Subclasses
 * override it with their own test.
 */
using UnityEngine;
public class Conditions : ScriptableObject
{
    public virtual bool GetConditions(CardCharacter culprit)
    {
        if (culprit == null)
        {
            return false;
        }
        return true;
    }
}
