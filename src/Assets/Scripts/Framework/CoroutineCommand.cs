using System.Collections;
using UnityEngine;

public abstract class CoroutineCommand : MonoBehaviour
{
    public void StartExecute()
    {
        StartCoroutine(Execute());
    }

    protected abstract IEnumerator Execute();
}
