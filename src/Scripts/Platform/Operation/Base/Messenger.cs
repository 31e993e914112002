using System;
using System.Collections.Generic;

public static class Messenger
{
    static readonly Dictionary<string, List<Delegate>> eventTable = new Dictionary<string, List<Delegate>>();

    public static void AddListener(string eventType, Callback handler) { Add(eventType, handler); }
    public static void AddListener<T>(string eventType, Callback<T> handler) { Add(eventType, handler); }
    public static void AddListener<T, U>(string eventType, Callback<T, U> handler) { Add(eventType, handler); }
    public static void AddListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Add(eventType, handler); }
    public static void AddListener<T, U, V, W>(string eventType, Callback<T, U, V, W> handler) { Add(eventType, handler); }

    public static void RemoveListener(string eventType, Callback handler) { Remove(eventType, handler); }
    public static void RemoveListener<T>(string eventType, Callback<T> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U>(string eventType, Callback<T, U> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U, V>(string eventType, Callback<T, U, V> handler) { Remove(eventType, handler); }
    public static void RemoveListener<T, U, V, W>(string eventType, Callback<T, U, V, W> handler) { Remove(eventType, handler); }

    public static void Broadcast(string eventType)
    {
        foreach (Callback callback in Listeners(eventType)) callback();
    }

    public static void Broadcast<T>(string eventType, T arg1)
    {
        foreach (Callback<T> callback in Listeners(eventType)) callback(arg1);
    }

    public static void Broadcast<T, U>(string eventType, T arg1, U arg2)
    {
        foreach (Callback<T, U> callback in Listeners(eventType)) callback(arg1, arg2);
    }

    public static void Broadcast<T, U, V>(string eventType, T arg1, U arg2, V arg3)
    {
        foreach (Callback<T, U, V> callback in Listeners(eventType)) callback(arg1, arg2, arg3);
    }

    public static void Broadcast<T, U, V, W>(string eventType, T arg1, U arg2, V arg3, W arg4)
    {
        foreach (Callback<T, U, V, W> callback in Listeners(eventType)) callback(arg1, arg2, arg3, arg4);
    }

    static void Add(string eventType, Delegate handler)
    {
        if (!eventTable.TryGetValue(eventType, out var list)) eventTable[eventType] = list = new List<Delegate>();
        list.Add(handler);
    }

    static void Remove(string eventType, Delegate handler)
    {
        if (eventTable.TryGetValue(eventType, out var list)) list.Remove(handler);
    }

    // listeners whose object was destroyed are dropped
    static Delegate[] Listeners(string eventType)
    {
        if (!eventTable.TryGetValue(eventType, out var list)) return Array.Empty<Delegate>();
        list.RemoveAll(d => d.Target is UnityEngine.Object o && o == null);
        return list.ToArray();
    }
}
