/*
 * Runs the skin selection window as a single static instance with two tabs, characters and themes,
 * which swap the visible scroll view, button states, title and the owned/total counter. It closes
 * with a 0.3-second fade either back to the menu (Close) or on to the shop (CloseAndShowShop).
 * CloseAndShowShop opens ShopWindow with fromMenu false, so the shop returns here. Toast messages
 * share one coroutine field, so a new toast cancels the one before it. Opening applies the current
 * theme colour and money total and selects the character tab.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 皮肤选择页面
/// </summary>
public class SkinWindow : UIWindow
{
    /// <summary>
    /// Null while no skin window is open; both close paths clear it after their fade.
    /// </summary>
    public static SkinWindow Instance = null;

    [Header("金币图标")]
    public UISprite gemSprite;

    [Header("角色按钮未选中状态")]
    public GameObject charBtnNormal;
    [Header("角色按钮选中状态")]
    public GameObject charBtnSelected;

    [Header("主题按钮未选中状态")]
    public GameObject themeBtnNormal;
    [Header("主题按钮选择状态")]
    public GameObject themeBtnSelected;

    [Header("皮肤个数进度文本")]
    public UILabel progressText;

    [Header("角色滚动视图")]
    public RoleScrollView roleScrollView;
    [Header("主题滚动视图")]
    public ThemeScrollView themeScrollView;

    [Header("总游戏币数量")]
    public MoneyBehaviour moneyBehaviour;

    public GameObject titleRole;
    public GameObject titleTheme;
    public GameObject toastRoot;
    public UILabel toast;

    /// <summary>
    /// 是否正在关闭窗体
    /// </summary>
    private bool isClosing;
    Coroutine coroutine;

    /// <summary>
    /// 初始化
    /// </summary>
    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// 显示面
    /// </summary>
    public static SkinWindow Show()
    {
        if (Instance == null)
        {
            Instance = uiRoot.root.createInstance<SkinWindow>("SkinWindow");
            uiRoot.root.showChildWindow<SkinWindow>(Instance);

            // Depth 5 keeps this window beneath the shop's depth of 8.
            Instance.gameObject.GetComponent<UIPanel>().depth = 5;
        }

        return Instance;
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public static void Close()
    {
        // Both close paths share isClosing, so only the first of Close and CloseAndShowShop to
        // start runs its fade, and the other is ignored until it ends.
        if (Instance != null && !Instance.isClosing)
        {
            Instance.isClosing = true;
            TweenA.Add(Instance.gameObject, 0.3f, 0).Then(() =>
            {
                Instance.isClosing = false;
                uiRoot.root.closeWindow<SkinWindow>(Instance);

                // Unlike ShopWindow, this path always returns to the menu.
                MenuWindow.Instance.ShowMenu();
                MenuWindow.Instance.ShowMoneyUI();

                Instance = null;
            });
        }
    }

    public static void CloseAndShowShop()
    {
        if (Instance != null && !Instance.isClosing)
        {
            Instance.isClosing = true;
            TweenA.Add(Instance.gameObject, 0.3f, 0).Then(() =>
            {
                Instance.isClosing = false;
                uiRoot.root.closeWindow<SkinWindow>(Instance);
                // false records that the shop was not opened from the menu, so closing the shop
                // calls SkinWindow.Show again.
                ShopWindow.Show(false);

                // Cleared after the shop is shown because the lines above still read Instance.
                Instance = null;
            });
        }
    }

    /// <summary>
    /// 当窗口打开时
    /// </summary>
    public override void OnShow()
    {
        // Both scroll views are initialised before SetThemeColor and OnCharBtnClick, which both
        // act on them.
        roleScrollView.Init();
        themeScrollView.Init();

        //显示颜色初始
        Color color = UserData.GetThemeColor(UserData.GetCurrentSelectedThemeID());
        SetThemeColor(color);
        ShowMoney(true);

        // The character tab is selected every time the window opens.
        OnCharBtnClick();

        BackKeyManager.registerBackEvent(() =>
        {
            Close();
        });

        EnterAnim(null, 0.3f);

        // Fades the panel in from alpha 0 over 0.4 seconds, the same as ShopWindow.
        Instance.GetComponent<UIPanel>().alpha = 0;
        TweenA.Add(Instance.gameObject, 0.4f, 1);
    }

    /// <summary>
    /// 关闭时
    /// </summary>
    public override void OnClose()
    {
        BackKeyManager.unregisterBackEvent();
    }

    /// <summary>
    /// 当返回按钮被点击
    /// </summary>
    public void OnBackBtnClick()
    {
        Close();
    }

    /// <summary>
    /// 当商店按钮被点击
    /// </summary>
    public void OnShopBtnClick()
    {
        CloseAndShowShop();
    }

    /// <summary>
    /// 当角色列表按钮被点击
    /// </summary>
    public void OnCharBtnClick()
    {
        // Each tab keeps exactly one of each normal/selected pair active; OnThemeBtnClick sets the
        // opposite states.
        charBtnNormal.SetActive(false);
        charBtnSelected.SetActive(true);

        themeBtnNormal.SetActive(true);
        themeBtnSelected.SetActive(false);

        roleScrollView.Show();
        themeScrollView.Hide();

        titleRole.SetActive(true);
        titleTheme.SetActive(false);

        // Both tabs share one progress label, so it is rewritten on every tab switch.
        UpdateCharSkinProgress();
    }

    /// <summary>
    /// 当主题列表按钮被点击
    /// </summary>
    public void OnThemeBtnClick()
    {
        charBtnNormal.SetActive(true);
        charBtnSelected.SetActive(false);

        themeBtnNormal.SetActive(false);
        themeBtnSelected.SetActive(true);

        roleScrollView.Hide();
        themeScrollView.Show();

        titleRole.SetActive(false);
        titleTheme.SetActive(true);

        UpdateThemeSkinProgress();
    }

    /// <summary>
    /// 刷新角色进度
    /// </summary>
    public void UpdateCharSkinProgress()
    {
        // Shows owned characters against all of them, e.g. "7/19".
        progressText.text = "" + UserData.GetOwnCharNum() + "/" + UserData.CharNum;
    }

    /// <summary>
    /// 刷新主题进度
    /// </summary>
    public void UpdateThemeSkinProgress()
    {
        // Same format for themes, e.g. "3/9".
        progressText.text = "" + UserData.GetOwnThemeNum() + "/" + UserData.ThemeNum;
    }


    /// <summary>
    /// 设置模组主题色
    /// </summary>
    /// <param name="color"></param>
    public void SetThemeColor(Color color)
    {
        roleScrollView.SetThemeColor(color);
        themeScrollView.SetThemeColor(color);
        // Only the selected button sprites take the theme colour; the normal ones keep their own.
        charBtnSelected.GetComponent<UISprite>().color = color;
        themeBtnSelected.GetComponent<UISprite>().color = color;
        gemSprite.color = color;
    }

    /// <summary>
    /// 显示钻石数
    /// </summary>
    public void ShowMoney(bool direct)
    {
        moneyBehaviour.ChangeTo(UserData.GetMoney(), direct);
    }

    /// <summary>
    /// 显示不能使用支付sdk的toast
    /// </summary>
    public void ShowNoPaySdk()
    {
        // All four toast methods share this stop-then-start step, so only one ShowToast runs at a
        // time and a new message replaces the current one at once.
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }

        // Started by method name so the string reaches ShowToast; the returned handle is kept for
        // the next stop.
        coroutine = StartCoroutine("ShowToast", "支付渠道不可用");
    }

    /// <summary>
    /// 显示不能使用视频广告的toast
    /// </summary>
    public void ShowNoVideoAd()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }

        coroutine = StartCoroutine("ShowToast", "视频广告不可用");
    }

    /// <summary>
    /// 显示钻石数量不够的toast
    /// </summary>
    public void ShowNotEnoughMoney()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }

        coroutine = StartCoroutine("ShowToast", "钻石数量不足");
    }

    /// <summary>
    /// 显示解锁成功
    /// </summary>
    public void ShowUnlockSuccess()
    {
        if (coroutine != null)
        {
            StopCoroutine(coroutine);
            coroutine = null;
        }

        coroutine = StartCoroutine("ShowToast", "解锁成功");
    }

    /// <summary>
    /// 显示Toast
    /// </summary>
    /// <param name="text"></param>
    public IEnumerator ShowToast(string text)
    {
        // The 2-second wait counts from when the 1-second fade-in is added, so the toast stays
        // fully visible for about 1 second, then fades out over 1 second, about 3 seconds in all.
        toast.text = text;

        toastRoot.SetActive(true);
        TweenA.Add(toastRoot, 1.0f, 1.0f);

        yield return new WaitForSeconds(2.0f);

        TweenA.Add(toastRoot, 1.0f, 0).Then(() =>
        {
            // The root is deactivated only after the fade-out ends, so the text stays visible
            // while it fades.
            toastRoot.SetActive(false);
        });
    }
}
