using System;
using UnityEngine;

public abstract class LoaderBase : MonoBehaviour
{
    public Action OnLoaderComplete;
}
