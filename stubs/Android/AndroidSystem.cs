// Stand-in for Android's side (Unity player activity and android.widget.Toast): UnityPlayer.currentActivity, Activity, Toast.
using UnityEngine;

namespace Stubs.Android
{
    // com.unity3d.player.UnityPlayer
    public static class UnityPlayer
    {
        public static Activity currentActivity = new Activity();
    }

    public class Activity
    {
        public Activity getApplicationContext() => this;
        public void runOnUiThread(AndroidJavaRunnable runnable) => runnable();
    }

    // android.widget.Toast: a toast is printed on the engine's standard output.
    public class Toast
    {
        public const int LENGTH_SHORT = 0;
        readonly string text;

        Toast(string text) { this.text = text; }
        public static Toast makeText(Activity context, string text, int duration) => new Toast(text);
        public void show() => Engine.Out.WriteLine("Toast: " + text);
    }
}
