/*
 * Seven game states; Home is the default zero value for unassigned fields.
 */
using UnityEngine;

public enum GameState
{
    Home,
    Ready,
    Playing,
    Died,
    Continue,
    Result,
    Pause
}
