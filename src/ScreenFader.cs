using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Full-screen fade kept across scene loads. FadeIn covers the screen, FadeOut uncovers it. Fades run
/// on unscaled time, so they finish while the game is paused.
/// </summary>
public class ScreenFader : MonoBehaviour
{
    private static ScreenFader m_instance = null;

    [SerializeField]
    private CanvasGroup m_canvasGroup = null;
    [SerializeField]
    private float m_fadeDuration = 0.5f;

    public static ScreenFader Instance { get { return m_instance; } }

    private void Awake()
    {
        // Only the first fader is kept; the one of a reloaded scene destroys itself.
        if (m_instance != null)
        {
            Destroy(gameObject);
            return;
        }
        m_instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void FadeIn(Action callback = null)
    {
        StartCoroutine(Fade(1, callback));
    }

    public void FadeOut(Action callback = null)
    {
        StartCoroutine(Fade(0, callback));
    }

    private IEnumerator Fade(float targetAlpha, Action callback)
    {
        float startAlpha = m_canvasGroup.alpha;
        for (float time = 0; time < m_fadeDuration;)
        {
            yield return null;
            time += Time.unscaledDeltaTime;
            m_canvasGroup.alpha = Mathf.Lerp(startAlpha, targetAlpha, time / m_fadeDuration);
        }
        if (callback != null)
        {
            callback();
        }
    }
}
