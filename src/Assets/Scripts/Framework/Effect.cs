/*
 * MonoBehaviour whose Start and Update are empty, so it adds no behavior.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    private void Start()
    {
        
    }

    void Update()
    {
        
    }
}
