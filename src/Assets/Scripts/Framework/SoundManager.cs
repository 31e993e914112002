using System;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    public AudioClip[] clips;

    // plays the clip of that name once
    public void PlaySound(string name, float volume = 1f, float pitch = 1f, bool randomPitch = false)
    {
        GetComponent<AudioSource>().PlayOneShot(Array.Find(clips, clip => clip.name == name), volume);
    }
}
