/*
 * Four quality levels in rising order, so integer comparisons follow quality.
 */
using UnityEngine;

public enum GameQuality
{
    Lowest,
    Low,
    Medium,
    Best
}
