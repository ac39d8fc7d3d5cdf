using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The back key (Escape on Android) runs the handler of the window on top.
/// </summary>
public class BackKeyManager : MonoBehaviour
{
    private static Stack<uiTools.Callback> backEvents = new Stack<uiTools.Callback>();

    void Awake()
    {
        // Handlers of an earlier scene's windows are gone with them.
        backEvents.Clear();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && backEvents.Count > 0)
        {
            backEvents.Peek()();
        }
    }

    public static void registerBackEvent(uiTools.Callback backEvent)
    {
        backEvents.Push(backEvent);
    }

    public static void unregisterBackEvent()
    {
        if (backEvents.Count > 0)
        {
            backEvents.Pop();
        }
    }
}
