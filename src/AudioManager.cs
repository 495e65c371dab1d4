/*
 * Plays and stops named sounds for the scene. Awake keeps only the first instance and gives each
 * Sound its own AudioSource on this object. Play and StopPlaying then look a sound up by name.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;

    public static AudioManager instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // A later copy removes its whole object and returns, so it never builds sources of its
            // own.
            Destroy(gameObject);
            return;
        }

        foreach (Sound s in sounds)
        {
            // Settings are copied once here, so later changes to a Sound's fields do not reach its
            // source.
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.volume = s.volume;
            s.source.pitch = s.pitch;
            s.source.loop = s.loop;
            s.source.playOnAwake = s.playOnAwake;
        }
    }

    // Start is called before the first frame update
    void Start()
    {

    }
    public void Play(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }
    public void StopPlaying(string sound)
    {
        Sound s = Array.Find(sounds, item => item.name == sound);
        if (s == null)
        {
            Debug.LogWarning("Sound: " + sound + " not found!");
            return;
        }
        s.source.Stop();
    }

}
