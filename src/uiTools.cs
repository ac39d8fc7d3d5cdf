using UnityEngine;

/// <summary>
/// Small helpers shared by the windows.
/// </summary>
public class uiTools
{
    public delegate void Callback();

    /// <summary>
    /// Calls a method of the game's Android activity; its answers come back through
    /// UnitySendMessage to the object and method named in args.
    /// </summary>
    public static void CallActivity(string method, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(method, args);
            }
        }
    }
}
