// Stand-in for EZObjectPools, BetterStreamingAssets and UnbiasedTime (small Unity plugins): the pool namespace, Initialize, the device clock.
using System;
namespace EZObjectPools
{
    // An object that belongs to a pool (the game names the namespace only).
    public class PooledObject : UnityEngine.MonoBehaviour { }
}

public static class BetterStreamingAssets
{
    public static void Initialize() { }
}

// The device clock: it runs with the engine's frames (game time, not the wall clock) from the process start, and the
// host moves it forward (Advance) to test days passing. The offset lives in memory only.
public class UnbiasedTime
{
    static readonly DateTime start = DateTime.Now;
    static double offsetHours;
    public static UnbiasedTime Instance { get; } = new UnbiasedTime();
    public DateTime Now() => start.AddHours(offsetHours);
    public static void Advance(double hours) => offsetHours += hours;
    public static void ResetOffset() => offsetHours = 0;
}
