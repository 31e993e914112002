using System;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    public AudioClip[] clips;

    // plays the clip of that name once, at that pitch (varied a little when randomPitch)
    public void PlaySound(string name, float volume = 1f, float pitch = 1f, bool randomPitch = false)
    {
        GetComponent<AudioSource>().pitch = randomPitch ? pitch * UnityEngine.Random.Range(0.9f, 1.1f) : pitch;
        GetComponent<AudioSource>().PlayOneShot(Array.Find(clips, clip => clip.name == name), volume);
    }
}
