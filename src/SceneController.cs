/*
 * A persistent singleton that loads scenes asynchronously as described by SceneData assets.
 * Instance returns the cached object, finds one in the scene, or creates one. Awake destroys
 * duplicates and keeps the surviving object across scene loads, so a running transition is not cut
 * short when a single-mode load replaces the scene. After each load, the scene's OnSceneLoaded
 * event is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class SceneController : MonoBehaviour
{
    static private SceneController instance;

    private bool m_Transitioning;
    static public SceneController Instance
    {
        get
        {
            if (instance != null)
            {
                return instance;
            }

            instance = FindObjectOfType<SceneController>();


            if (instance != null)
            {
                return instance;
            }


            Create();
            return instance;
        }
    }
    static public SceneController Create()
    {
        var obj = new GameObject("SceneController");
        instance = obj.AddComponent<SceneController>();

        return instance;
    }

    private void Awake()
    {
        if (Instance != this)
        {

            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }

    public void TransitionToScene(SceneData _targetScene)
    {
        // The coroutine runs on the singleton, so it belongs to the object that survives the load.
        Instance.StartCoroutine(Transition(_targetScene));

    }

    protected IEnumerator Transition(SceneData _sceneData)
    {
        m_Transitioning = true;

        // Yielding the async operation suspends the coroutine until the scene has finished
        // loading.
        yield return SceneManager.LoadSceneAsync(_sceneData.SceneName, _sceneData.LoadType);

        // It is invoked only after the load completes, so listeners can reach objects in the new
        // scene.
        _sceneData.OnSceneLoaded.Invoke();

        m_Transitioning = false;

    }
}
