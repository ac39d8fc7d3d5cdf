// Stand-in for the game's Android activity (com.unity3d.player.UnityPlayer.currentActivity) as
// seen through Unity's AndroidJavaClass / AndroidJavaObject: exit, billing and video ads.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// The billing stand-in's answer: "1", unpaid. Only a test's own call sets it.
        /// </summary>
        public static string payAnswer = "1";

        /// <summary>
        /// U3DToAndroidExit quits. Pay(objectName, callbackName, ...) and
        /// ShowVideoAd(objectName, callbackName) answer through callbackName on the named object,
        /// as UnitySendMessage does; the blank video ad counts as watched ("0").
        /// </summary>
        public void Call(string methodName, params object[] args)
        {
            switch (methodName)
            {
                case "U3DToAndroidExit":
                    Application.Quit();
                    break;
                case "Pay":
                    GameObject.Find((string)args[0]).SendMessage((string)args[1], payAnswer);
                    break;
                case "ShowVideoAd":
                    GameObject.Find((string)args[0]).SendMessage((string)args[1], "0");
                    break;
            }
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            return new T();
        }
    }
}
