/*
 * Runs the shop window as a single static instance: Show creates and displays it, and Close fades
 * it out over 0.3 seconds, then returns to the menu or to the skin window depending on how it was
 * opened. Each of the six buy buttons passes a payment request to uiTools.CallActivity, together
 * with this object's name and a callback method name as strings. The matching callback adds a
 * fixed amount of money when it receives "0". The theme colour and the money shown are read from
 * UserData when the window opens.
 */
using UnityEngine;

/// <summary>
/// 商城
/// </summary>
public class ShopWindow : UIWindow
{
    /// <summary>
    /// Null while no shop window is open; Close clears it after the fade, so the next Show builds a
    /// fresh window.
    /// </summary>
    public static ShopWindow Instance = null;

    [Header("星星文本")]
    public MoneyBehaviour moneyBehaviour;

    [Header("钻石图标")]
    public UISprite gemSprite;

    [Header("商品列表")]
    public ShopItem[] items;

    /// <summary>
    /// 是否由主菜单打开
    /// </summary>
    private bool fromMenu = true;
    /// <summary>
    /// 是否正在关闭窗体
    /// </summary>
    private bool isClosing;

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
    public static ShopWindow Show(bool fromMenu)
    {
        // fromMenu is applied only when a new window is created; calling Show while one is open
        // returns that window unchanged and ignores the argument.
        if (Instance == null)
        {
            // Instance is assigned before showChildWindow, and OnShow reads the static Instance
            // rather than this.
            Instance = uiRoot.root.createInstance<ShopWindow>("ShopWindow");
            uiRoot.root.showChildWindow<ShopWindow>(Instance);

            // Depth 8 sits above the 5 that SkinWindow uses, so the shop draws over it when opened
            // from there.
            Instance.gameObject.GetComponent<UIPanel>().depth = 8;

            Instance.fromMenu = fromMenu;
        }

        return Instance;
    }

    /// <summary>
    /// 关闭面板
    /// </summary>
    public static void Close()
    {
        // isClosing stops a second Close, such as the back key and the back button together, from
        // starting another fade while the first 0.3-second fade runs.
        if (Instance != null && !Instance.isClosing)
        {
            Instance.isClosing = true;
            TweenA.Add(Instance.gameObject, 0.3f, 0).Then(() =>
            {
                Instance.isClosing = false;
                uiRoot.root.closeWindow<ShopWindow>(Instance);

                // If the shop was opened from the menu, the menu comes back; otherwise it was
                // reached from SkinWindow.CloseAndShowShop, which passes false, so the skin window
                // is reopened.
                if (Instance.fromMenu)
                {
                    MenuWindow.Instance.ShowMenu();
                    MenuWindow.Instance.ShowMoneyUI();
                }
                else
                {
                    SkinWindow.Show();
                }

                // Cleared last because the lines above still read Instance.
                Instance = null;
            });
        }
    }

    /// <summary>
    /// 当窗口打开时
    /// </summary>
    public override void OnShow()
    {
        Color color = UserData.GetThemeColor(UserData.GetCurrentSelectedThemeID());
        SetThemeColor(color);
        ShowMoney(true);

        // The back-key handler is removed again in OnClose.
        BackKeyManager.registerBackEvent(() =>
        {
            Close();
        });

        EnterAnim(null, 0.3f);

        // Alpha is zeroed first so the 0.4-second tween fades the panel in from fully transparent
        // to opaque.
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
    /// 设置所有主题色
    /// </summary>
    /// <param name="color"></param>
    public void SetThemeColor(Color color)
    {
        // Each shop item takes the colour itself, then the gem icon gets the same colour.
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetThemeColor(color);
        }

        gemSprite.color = color;
    }

    /// <summary>
    /// 支付回调 成功后增加100金币
    /// </summary>
    void OnClickItem1_CallBack(string num)
    {
        // Only the exact string "0" counts as success, and any other reply leaves the money
        // unchanged; for example, 50 money becomes 150 and the display animates because direct is
        // false.
        if (num == "0")//用户支付成功后回调
        {
            int money = UserData.GetMoney();
            money += 100;
            UserData.SetMoney(money);
            ShowMoney(false);
        }
    }
    public void OnClickItem1()
    {
        // The last argument, 1 to 6 across the buttons, picks the item; the callback is passed by
        // name as a string, so its method name must match.
        uiTools.CallActivity("Pay", gameObject.name, "OnClickItem1_CallBack", 1);
    }

    /// <summary>
    /// 支付回调 成功后增加250金币
    /// </summary>
    void OnClickItem2_CallBack(string num)
    {
        if (num == "0")//用户支付成功后回调
        {
            int money = UserData.GetMoney();
            // Same pattern as the first item, adding 250, so 100 becomes 350.
            money += 250;
            UserData.SetMoney(money);
            ShowMoney(false);
        }
    }
    public void OnClickItem2()
    {
        uiTools.CallActivity("Pay", gameObject.name, "OnClickItem2_CallBack", 2);
    }
    /// <summary>
    /// 支付回调 成功后增加700金币
    /// </summary>
    void OnClickItem3_CallBack(string num)
    {
        if (num == "0")
        {
            int money = UserData.GetMoney();
            money += 700;
            UserData.SetMoney(money);
            ShowMoney(false);
        }
    }
    public void OnClickItem3()
    {
        uiTools.CallActivity("Pay", gameObject.name, "OnClickItem3_CallBack", 3);
    }


    /// <summary>
    /// 支付回调 成功后增加1500金币
    /// </summary>
    void OnClickItem4_CallBack(string num)
    {
        if (num == "0")
        {
            int money = UserData.GetMoney();
            money += 1500;
            UserData.SetMoney(money);
            ShowMoney(false);
        }
    }
    public void OnClickItem4()
    {
        uiTools.CallActivity("Pay", gameObject.name, "OnClickItem4_CallBack", 4);
    }

    /// <summary>
    /// 支付回调 成功后增加3500金币
    /// </summary>
    void OnClickItem5_CallBack(string num)
    {
        if (num == "0")
        {
            int money = UserData.GetMoney();
            money += 3500;
            UserData.SetMoney(money);
            ShowMoney(false);
        }
    }
    public void OnClickItem5()
    {
        uiTools.CallActivity("Pay", gameObject.name, "OnClickItem5_CallBack", 5);
    }

    /// <summary>
    /// 支付回调 成功后增加8000金币
    /// </summary>
    void OnClickItem6_CallBack(string num)
    {
        if (num == "0")
        {
            int money = UserData.GetMoney();
            money += 8000;
            UserData.SetMoney(money);
            ShowMoney(false);
        }
    }
    public void OnClickItem6()
    {
        uiTools.CallActivity("Pay", gameObject.name, "OnClickItem6_CallBack", 6);
    }


    /// <summary>
    /// 显示金币数
    /// </summary>
    public void ShowMoney(bool direct)
    {
        // direct is passed on to MoneyBehaviour.ChangeTo; OnShow passes true and the purchase
        // callbacks pass false.
        moneyBehaviour.ChangeTo(UserData.GetMoney(), direct);
    }
}
