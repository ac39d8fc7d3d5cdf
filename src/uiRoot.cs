using UnityEngine;

/// <summary>
/// Root of the UI: windows are made from their views under it, shown and closed here.
/// </summary>
public class uiRoot : MonoBehaviour
{
    public static uiRoot root;

    void Awake()
    {
        root = this;
    }

    /// <summary>
    /// Instantiates the view of that name under the root and returns its window.
    /// </summary>
    public T createInstance<T>(string name) where T : UIWindow
    {
        GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(name));
        go.transform.parent = transform;
        return go.GetComponent<T>();
    }

    public T showChildWindow<T>(T window) where T : UIWindow
    {
        window.gameObject.SetActive(true);
        window.OnShow();
        return window;
    }

    public T showChildWindow<T>(string name) where T : UIWindow
    {
        return showChildWindow<T>(createInstance<T>(name));
    }

    /// <summary>
    /// Opens the main window.
    /// </summary>
    public T showWindow<T>(string name) where T : UIWindow
    {
        return showChildWindow<T>(name);
    }

    public void closeWindow<T>(T window) where T : UIWindow
    {
        window.OnClose();
        Destroy(window.gameObject);
    }
}
