using UnityEngine;

public class SoundManager : MonoBehaviour
{
    // plays the clip of that name once; the stand-in engine has no audio output, so the sound is printed
    public void PlaySound(string name, float volume = 1f, float pitch = 1f, bool randomPitch = false)
    {
        if (!GameControllerBase.Instance.Sound) return;
        Engine.Out.WriteLine("Sound: " + name);
    }
}
