using System;
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public GameObject[] effects;
    public float duration = 1f;

    public void PlayEffect(string name, Vector3 position)
    {
        PlayEffectInstance(name, position);
    }

    // the effect prefab of that name, played at position and removed after duration
    public GameObject PlayEffectInstance(string name, Vector3 position)
    {
        GameObject effect = Instantiate(Array.Find(effects, e => e.name == name));
        effect.transform.position = position;
        Destroy(effect, duration);
        return effect;
    }
}
