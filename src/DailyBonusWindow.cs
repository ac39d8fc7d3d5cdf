/*
 * Shows a seven-day login bonus strip and pays out the next reward when the player claims it.
 * Progress is kept in UserData as a claimed-day count plus the last claim time. A claim is allowed
 * only when that time is not on the same day as AppMain's LoginTime and fewer than seven days are
 * claimed. OnClickGetBtn grants the reward and advances both values, then FlushBonusBehaviour
 * redraws every slot from them. The window opens through the static Show and closes through Close,
 * which fades it out before running the caller's afterCb.
 */
using UnityEngine;
using Uween;
using System;

public class DailyBonusWindow : UIWindow
{
    public static DailyBonusWindow Instance = null;

    /// <summary>
    /// Bonus slots indexed by day. FlushBonusBehaviour indexes slots 0 to 6, so at least seven are
    /// needed.
    /// </summary>
    public BonusItem[] items;

    private System.Action afterCb;

    /// <summary>
    /// Guards Close so repeated back presses during the 0.3 s fade start only one tween and one
    /// callback.
    /// </summary>
    private bool isClosing;

    private int canGetDayId = -1;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public static DailyBonusWindow Show(System.Action afterCb)
    {
        Instance = uiRoot.root.showChildWindow<DailyBonusWindow>("DailyBonusWindow");
        // Depth 6 puts this panel above GiftBagWindow's depth 4. afterCb is held until Close's
        // fade ends.
        Instance.gameObject.GetComponent<UIPanel>().depth = 6;
        Instance.afterCb = afterCb;
        return Instance;
    }

    public static void Close()
    {
        if (Instance != null && !Instance.isClosing)
        {
            Instance.isClosing = true;
            TweenA.Add(Instance.gameObject, 0.3f, 0).
                Then(() =>
                {
                    Instance.isClosing = false;

                    uiRoot.root.closeWindow<DailyBonusWindow>(Instance);


                    // Runs after closeWindow but before Instance is cleared, so the callback still
                    // finds this window in Instance.
                    if (Instance.afterCb != null)
                    {
                        Instance.afterCb();
                    }


                    Instance = null;

                });
        }
    }

    public override void OnShow()
	{
        FlushBonusBehaviour();
        BackKeyManager.registerBackEvent(() => {
            Close();
		});

		EnterAnim ();
    }

    public override void OnClose()
    {
        BackKeyManager.unregisterBackEvent();
    }


    public void OnClickGetBtn()
    {
        int curBonusCount = UserData.GetBonusCount();
        bool sameDay = UserData.IsSameToday(UserData.GetLastLoginTime(), AppMain.Instance.LoginTime);
        // Storing LoginTime as the last login time below makes sameDay true for the rest of that
        // day, so a second click only redraws the slots.
        if (sameDay == false && curBonusCount < 7)
        {

            switch (curBonusCount)
            {
                case 0:
                    UserData.AddMoney(50);
                    MenuWindow.Instance.ShowMoney(false);
                    SoundMgr.Instance.PlayRewardSound();
                    break;
                case 1:
                    UserData.AddMoney(50);
                    MenuWindow.Instance.ShowMoney(false);
                    SoundMgr.Instance.PlayRewardSound();
                    break;
                case 2:
                    // 随机解锁1个新球
                    int canUnlockCharID = UserData.GetRandomNotOwnCharID();
                    UserData.SetCharState(canUnlockCharID, false);
                    break;
                case 3:
                    UserData.AddMoney(50);
                    MenuWindow.Instance.ShowMoney(false);
                    SoundMgr.Instance.PlayRewardSound();
                    break;
                case 4:
                    UserData.AddMoney(50);
                    MenuWindow.Instance.ShowMoney(false);
                    SoundMgr.Instance.PlayRewardSound();
                    break;
                case 5:
                    UserData.AddMoney(50);
                    MenuWindow.Instance.ShowMoney(false);
                    SoundMgr.Instance.PlayRewardSound();
                    break;
                case 6:
                    // 随机解锁球皮1个
                    UserData.AddMoney(50);
                    MenuWindow.Instance.ShowMoney(false);
                    SoundMgr.Instance.PlayRewardSound();
                    int canUnlockThemeID = UserData.GetRandomNotOwnThemeID();
                    UserData.SetThemeState(canUnlockThemeID, false);
                    break;
            }

            // For example, a count of 2 becomes 3 after the third day's reward. After the seventh
            // claim the count is 7, and the guard above blocks any further reward.
            UserData.SetBonusCount(curBonusCount + 1);
            UserData.SetLastLoginTime(AppMain.Instance.LoginTime);
        }

        FlushBonusBehaviour();

    }


    public void FlushBonusBehaviour()
    {
        int curBonusCount = UserData.GetBonusCount();

        bool sameDay = UserData.IsSameToday(UserData.GetLastLoginTime(), AppMain.Instance.LoginTime);
        
        // 已领取
        for (int i = 0; i < curBonusCount && i < 7; i++)
        {
            items[i].SetState(BonusState.Already);
        }

        // Example with count 3: slots 0–2 become Already and 3–6 Cannot, and if a claim is allowed
        // the check below turns slot 3 to Normal.
        for (int i = curBonusCount; i < 7; i++)
        {
            items[i].SetState(BonusState.Cannot);
        }


        if (sameDay == false && curBonusCount < 7)
        {		
            items[curBonusCount].SetState(BonusState.Normal);
        }
    }
        

    public void OnBackBtnDown()
    {
        Close();
    }
}
