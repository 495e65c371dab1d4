/*
 * Serializable settings for one named clip, copied by AudioManager onto the AudioSource it stores
 * in source.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{

    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(.1f, 3f)]
    public float pitch;


    [HideInInspector]
    public AudioSource source;
    public bool loop;

    public bool playOnAwake;

}
