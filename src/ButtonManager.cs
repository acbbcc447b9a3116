/*
 * UI callbacks for scene changes, pause, audio and quitting. LoadScene and GoToNextStage act
 * inside the ScreenFader fade-in callback, so the change happens after the screen is covered.
 * LoadSceneAffterFade transitions at once, for callers that handle the fade themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    public void LoadScene(SceneData scene)
    {
            ScreenFader.Instance.FadeIn(delegate()
        {
            SceneController.Instance.TransitionToScene(scene);
        });

    }

    public void LoadSceneAffterFade(SceneData scene)
    {
            SceneController.Instance.TransitionToScene(scene);
    }

    

    public void Resume()
    {
        // A time scale of 1 runs game time at normal speed again.
        Time.timeScale = 1;
    }

    public void ToggleAudio(bool status)
    {
        // Only sources that exist at call time are muted or unmuted. Sources created later keep
        // their own mute state.
        AudioSource[] sources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
        foreach (AudioSource source in sources)
        {
            // Passing true mutes and false unmutes.
            source.mute = status;
        }
    }

    public void GoToNextStage()
    {
        ScreenFader.Instance.FadeIn(delegate ()
        {

            GameManager.Instance.NextStage();


        });
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void ActiveFade()
    {
        ScreenFader.Instance.FadeIn();
    }
}
