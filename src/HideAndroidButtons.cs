using UnityEngine;

/// <summary>
/// Hides Android's on-screen navigation buttons (immersive sticky mode) so the tutorial overlay and
/// the game get the whole screen. Other platforms have no such buttons, and Begin does nothing.
/// </summary>
public class HideAndroidButtons : MonoBehaviour
{
    public void Begin()
    {
#if UNITY_ANDROID && !UNITY_EDITOR
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            AndroidJavaObject view = activity.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
            // LAYOUT_STABLE | LAYOUT_HIDE_NAVIGATION | LAYOUT_FULLSCREEN | HIDE_NAVIGATION | FULLSCREEN | IMMERSIVE_STICKY
            view.Call("setSystemUiVisibility", 0x100 | 0x200 | 0x400 | 0x2 | 0x4 | 0x1000);
        }));
#endif
    }
}
