/*
 * Triggers the shared screen fader once at scene start, fading in or out according to the
 * inspector flag.
 */
using UnityEngine;

public class ScreenFaderActivator : MonoBehaviour
{
    public bool FadeIn;

    // Use this for initialization
    void Start ()
    {
        if(FadeIn)
        {
            ScreenFader.Instance.FadeIn();
        }
        else
        {
            ScreenFader.Instance.FadeOut();
        }
    }
}
