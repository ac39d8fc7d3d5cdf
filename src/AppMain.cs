using UnityEngine;

/// <summary>
/// Start of the main scene: makes its parts and opens the menu with the daily bonus on top.
/// </summary>
public class AppMain : MonoBehaviour
{
    public static AppMain Instance;

    /// <summary>
    /// When this session started, as UserData.GetTime gives it.
    /// </summary>
    public long LoginTime;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        LoginTime = UserData.GetTime();

        GameObject.Instantiate(Resources.Load<GameObject>("SoundMgr"));
        GameObject.Instantiate(Resources.Load<GameObject>("GamePlay"));
        new GameObject("UI Root").AddComponent<uiRoot>();
        new GameObject("BackKeyManager").AddComponent<BackKeyManager>();

        MenuWindow.Show();
        DailyBonusWindow.Show(null);
    }
}
