/*
 * An asset describing a scene to load: its name, the LoadSceneMode, an event fired after loading,
 * an input flag and a scene type. SceneController reads the name and mode to start the async load,
 * then invokes OnSceneLoaded.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

[CreateAssetMenu(menuName = "Scene/SceneData")]
public class SceneData : ScriptableObject
{
    [SerializeField]
    private string m_sceneName;

    [Tooltip("you need to desable player input?")]
    [SerializeField]
    private bool m_disableInput;

    public string SceneName
    {
        get { return m_sceneName; }
        // Because the asset is shared, a name set at runtime applies to every later load that uses
        // this asset.
        set
        {
            m_sceneName = value;
        }
    }

    public bool DisableInput
    {
        get { return m_disableInput; }
    }

    /// <summary>
    /// Listeners assigned in the inspector run once per completed load made through
    /// SceneController.
    /// </summary>
    [Header("Action callled at the end of scene loaded")]
    [SerializeField]
    private UnityEvent m_OnSceneLoaded;

    /// <summary>
    /// Single replaces the open scenes, while Additive loads the scene alongside them.
    /// </summary>
    [Header("Load Type of scene")]
    [SerializeField]
    private LoadSceneMode m_loadType;

    [SerializeField]
    private SceneType m_sceneType;

    public UnityEvent OnSceneLoaded { get { return m_OnSceneLoaded; } }
    public LoadSceneMode LoadType { get { return m_loadType; } }
    public SceneType SceneType { get { return m_sceneType; } }
}
