using System;
using System.Collections.Generic;
using UnityEngine;

// Flags: killable = KillEvery may kill it; ignoreTimeScale = counts unscaled time (runs while Time.timeScale is 0); killableByOwner = KillOf(owner) may kill it.
public class DelayedCaller : MonoBehaviour
{
    class Call
    {
        public object owner;
        public float delay;
        public Action action;
        public bool killable, ignoreTimeScale, killableByOwner;
    }

    static DelayedCaller instance;
    readonly List<Call> calls = new List<Call>();

    static DelayedCaller Instance
    {
        get
        {
            if (instance == null)
            {
                var obj = new GameObject("DelayedCaller");
                DontDestroyOnLoad(obj);
                instance = obj.AddComponent<DelayedCaller>();
            }
            return instance;
        }
    }

    public static void DelayedCall(float delay, Action action, bool killable = true, bool ignoreTimeScale = false)
    {
        DelayedCall(null, delay, action, killable, ignoreTimeScale);
    }

    public static void DelayedCall(object owner, float delay, Action action, bool killable = true, bool ignoreTimeScale = false, bool killableByOwner = true)
    {
        Instance.calls.Add(new Call { owner = owner, delay = delay, action = action, killable = killable, ignoreTimeScale = ignoreTimeScale, killableByOwner = killableByOwner });
    }

    public static void KillEvery()
    {
        if (instance != null) instance.calls.RemoveAll(c => c.killable);
        Messenger.Broadcast("OnDelayedCallerKilleveryCalled");
    }

    public static void KillOf(object owner)
    {
        if (instance != null) instance.calls.RemoveAll(c => c.owner == owner && c.killableByOwner);
    }

    void Update()
    {
        foreach (var call in calls.ToArray())
        {
            if (!calls.Contains(call)) continue;
            call.delay -= call.ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
            if (call.delay > 0.0001f) continue;
            calls.Remove(call);
            if (call.owner is UnityEngine.Object o && o == null) continue;
            call.action();
        }
    }
}
