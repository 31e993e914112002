/*
 * Two play modes; Normal is the default value zero.
 */
using UnityEngine;

public enum GameMode
{
    Normal,
    Challenge
}
