/*
 * Shows a short Android toast. ShowToast fetches the current activity and the application context
 * into static fields on every call, then posts showToastUiThread to the UI thread.
 * showToastUiThread reads that stored context, so ShowToast must run first. This works only on
 * Android.
 */
using System;
using UnityEngine;

public class ToastMessage
{

    private static string toastString;
    private static AndroidJavaObject currentActivity;
    private static AndroidJavaClass UnityPlayer;
    private static AndroidJavaObject context;

    public static void ShowToast(string message)
    {
        UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");

        toastString = message;

        currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() => showToastUiThread(message)));
    }

    private static void showToastUiThread(string toastString)
    {
        AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
        AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastString);
        // Builds the toast from the stored context and the message as a Java String, using
        // Toast.LENGTH_SHORT.
        AndroidJavaObject toast = toastClass.CallStatic<AndroidJavaObject>("makeText", context, javaString, toastClass.GetStatic<int>("LENGTH_SHORT"));
        toast.Call("show");
    }
}
