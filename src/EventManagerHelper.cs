/*
 * Survives scene loads and calls EventManager.Clean after each scene unload and on its own
 * destruction.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class EventManagerHelper : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneUnloaded += OnSceneUnloaded;
    }

    private void OnDisable()
    {
        // Detaches from the static scene event when disabled.
        SceneManager.sceneUnloaded -= OnSceneUnloaded;
    }

    private void OnDestroy()
    {
        EventManager.Clean();
    }

    public void OnSceneUnloaded(Scene scene)
    {
        EventManager.Clean();
    }
}
