/*
 * Gives each Sound entry its own AudioSource on one persistent object, copying clip, volume, pitch
 * and loop once in Awake, then plays or stops clips by name. The first SoundManager to wake is
 * kept in the static field and survives scene loads, and later ones destroy their object.
 */
using UnityEngine;


[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    [Range(0f, 1f)]
    public float volume;
    [Range(0f, 1f)]
    public float pitch;

    [HideInInspector]
    public AudioSource source;

    public bool loop;
}

public class SoundManager : MonoBehaviour
{

    public Sound[] sounds;

    public static SoundManager _soundManager;

    void Awake()
    {
        if (_soundManager == null)
        {
            _soundManager = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
        }

    }


    public void play(string name)
    {
        // Array.Find returns the first entry whose name matches, so the name must exist in sounds.
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        
        s.source.Play();
    }
    
    public void stop(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        
        s.source.Stop();
    }
}
