using UnityEngine;

namespace RalroTix.Device
{
/**
 * Android's immersive full-screen mode: system bars hidden until the user swipes them in.
 */
public static class DeviceImmersiveMode
{
    /**
     * The flags startImmersiveMode sets on the decor view: LAYOUT_STABLE | LAYOUT_HIDE_NAVIGATION
     * | LAYOUT_FULLSCREEN | HIDE_NAVIGATION | FULLSCREEN | IMMERSIVE_STICKY.
     */
    public const int IMMERSIVE_FLAGS = 0x100 | 0x200 | 0x400 | 0x2 | 0x4 | 0x1000;

    /**
     * Sets the immersive flags on the activity's decor view, on the UI thread. Does nothing on
     * other platforms.
     */
    public static void startImmersiveMode()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        AndroidJavaObject activity = currentActivity();
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            decorView(activity).Call("setSystemUiVisibility", IMMERSIVE_FLAGS);
        }));
    }

    /**
     * The decor view's current system UI flags; 0 on other platforms.
     */
    public static int getSystemUiVisibility()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return 0;
        }
        return decorView(currentActivity()).Call<int>("getSystemUiVisibility");
    }

    /**
     * The height in pixels left to the app's content (the screen less the visible system bars
     * and keyboard); the screen height on other platforms.
     */
    public static int getVisibleHeight()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return Screen.height;
        }
        using (var rect = new AndroidJavaObject("android.graphics.Rect"))
        {
            decorView(currentActivity()).Call("getWindowVisibleDisplayFrame", rect);
            return rect.Call<int>("height");
        }
    }

    private static AndroidJavaObject currentActivity()
    {
        using (var player = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return player.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    private static AndroidJavaObject decorView(AndroidJavaObject activity)
    {
        return activity.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
    }
}
}
