/*
 * Plays audio clips through AudioSources kept in a dictionary keyed by a caller-chosen string id,
 * so a later call with the same id reuses and restarts the same source, and StopAudio can halt it
 * by id. Access goes through a lazily resolved singleton that uses an existing scene instance or
 * creates one. Awake destroys any other copy. ResetAudioList swaps in an empty dictionary but does
 * not stop or destroy the sources it held.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager m_instance = null;
    [SerializeField]
    public Dictionary<string, AudioSource> activeAudioSources = new Dictionary<string, AudioSource>();
    public static AudioManager Instance
    {
        get
        {
            if (m_instance != null)
            {
                return m_instance;
            }
            // Cached on first success, so later calls skip the scene search.
            m_instance = (AudioManager)FindObjectOfType(typeof(AudioManager));
            if (m_instance != null)
            {
                return m_instance;
            }
            else
            {
                GameObject go = new GameObject();
                go.AddComponent<AudioManager>();
                m_instance = go.GetComponent<AudioManager>();
                return m_instance;
            }
        }
    }

    private void Awake()
    {
        // Keeps one manager: any instance that is not the resolved singleton removes its whole
        // GameObject.
        if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void ResetAudioList()
    {
        activeAudioSources = new Dictionary<string, AudioSource>();
    }

    public void PlayAudio(string audioSourceId, AudioClip clip, float delay = 0, float volume = 1, float pitchVal = 1, bool loop = false)
    {
        GameObject go;
        AudioSource audioS;
        if (activeAudioSources.ContainsKey(audioSourceId))
        {
            audioS = activeAudioSources[audioSourceId];
            go = audioS.gameObject;
        }
        else
        {
            // The source is created on a new GameObject the first time an id is seen and reused
            // for every later call with that id.
            go = new GameObject("TempAudio");
            audioS = go.AddComponent<AudioSource>();
            activeAudioSources.Add(audioSourceId, audioS);

        }

        // Stopping first means a reused source drops whatever it was playing before taking the new
        // clip and settings.
        audioS.Stop();

        audioS.clip = clip;
        audioS.volume = volume;
        audioS.pitch = pitchVal;

        // With a positive delay the clip starts after that many seconds. Zero or a negative value
        // plays at once.
        if (delay > 0)
            audioS.PlayDelayed(delay);
        else
            audioS.Play();

        audioS.loop = loop;
    }

    public void StopAudio(string audioSourceId)
    {
        if (activeAudioSources.ContainsKey(audioSourceId))
        {
            activeAudioSources[audioSourceId].Stop();
        }

    }
}
