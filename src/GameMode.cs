/*
 * Abstract asset type whose subclasses implement enable, condition-check and disable hooks.
 */
using UnityEngine;

public abstract class GameMode : ScriptableObject
{
    public abstract void Enable();
    public abstract GameModeCondiction CheckCondiction();
    public abstract void Disable();
}
