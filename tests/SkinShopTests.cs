/*
 * Tests the skin and shop windows through the same scripted input, starting from saved unlock,
 * selection and gem states. OpenSkins reaches the skin window from the menu. The tests click items
 * by index, read progress text and toasts, and check that choices are saved and applied to the
 * live role and theme. They also check that Escape returns to whichever window opened the current
 * one.
 */
using UnityEngine;
using Xunit;

public class SkinShopTests : GameTest
{
    void OpenSkins()
    {
        StartGame();
        Run("key Escape", "wait 0.5", "click MenuWindow OnSkinBtnClick", "wait 1");
    }

    [Fact]
    public void Skins_TabsShowProgress_SelectingOwnedItemsAppliesThem_RandomItemsTurnRandomOn()
    {
        UserData.SetCharState(1, false);
        UserData.SetCharState(2, false);
        UserData.SetThemeState(0, false);
        UserData.SetThemeState(3, false);
        UserData.SetCurrentSelectedCharID(1);
        OpenSkins();
        SkinWindow skins = SkinWindow.Instance;
        // Progress counts unlocked items against the total: two characters of 19 here, and two
        // themes of 9 later.
        Assert.Equal("2/19", skins.progressText.text);
        Assert.False(MenuWindow.Instance.playBtn.activeSelf);

        // #2 picks the third CharItem, and selecting it moves the saved ID and the selected marker
        // and swaps the live role.
        Run("click CharItem#2 OnClickItem");
        Assert.Equal(2, UserData.GetCurrentSelectedCharID());
        Assert.Same(GamePlay.Instance.roleMgr.roles[2], GamePlay.Instance.GetRole());
        Assert.True(Active<CharItem>()[2].selected.activeSelf);
        Assert.False(Active<CharItem>()[1].selected.activeSelf);

        Run("click SkinWindow OnThemeBtnClick");
        Assert.Equal("2/9", skins.progressText.text);
        Run("click ThemeItem#3 OnClickItem");
        Assert.Equal(3, UserData.GetCurrentSelectedThemeID());
        // Choosing a theme tints the gem icon and the menu's shop button with that theme's colour
        // and shows only that theme's object.
        Assert.Equal(UserData.GetThemeColor(3), skins.gemSprite.color);
        Assert.Equal(UserData.GetThemeColor(3), MenuWindow.Instance.shopBtnSprite.color);
        Assert.True(GamePlay.Instance.themes[3].gameObject.activeSelf);
        Assert.False(GamePlay.Instance.themes[0].gameObject.activeSelf);

        Run("click RandomThemeItem OnClickItem", "click SkinWindow OnCharBtnClick", "click RandomCharItem OnClickItem");
        Assert.True(UserData.IsRandomTheme());
        // Turning random theme on also sets the saved theme ID to 0.
        Assert.Equal(0, UserData.GetCurrentSelectedThemeID());
        Assert.True(UserData.IsRandomChar());

        Run("key Escape", "wait 1");
        Assert.Null(SkinWindow.Instance);
        // Closing the skin window brings the menu's play button back.
        Assert.True(MenuWindow.Instance.playBtn.activeSelf);
    }

    [Fact]
    public void Skins_LockedItemCosts400Gems_TooFewShowsToast()
    {
        UserData.SetMoney(500);
        OpenSkins();
        // Character 5 starts locked; unlocking it from 500 gems leaves 100, so it costs 400.
        Run("click CharItem#5 OnClickItem");
        Assert.False(UserData.IsCharLocked(5));
        Assert.Equal(100, UserData.GetMoney());
        Assert.Equal("解锁成功", SkinWindow.Instance.toast.text);

        // With only 100 gems, theme 6 stays locked and no gems are taken.
        Run("click SkinWindow OnThemeBtnClick", "click ThemeItem#6 OnClickItem");
        Assert.True(UserData.IsThemeLocked(6));
        Assert.Equal(100, UserData.GetMoney());
        Assert.Equal("钻石数量不足", SkinWindow.Instance.toast.text);
    }

    [Fact]
    public void Shop_PacksAddGemsOnlyWhenPaid_BackReturnsToTheMenu()
    {
        StartGame();
        Run("key Escape", "wait 0.5", "click MenuWindow OnShopBtnClick", "wait 1");
        // Before payAnswer is set, clicking every pack adds nothing.
        for (int i = 1; i <= 6; i++)
        {
            Run("click ShopWindow OnClickItem" + i);
        }
        Assert.Equal(0, UserData.GetMoney());

        AndroidJavaObject.payAnswer = "0";
        int[] packs = { 100, 250, 700, 1500, 3500, 8000 };
        int money = 0;
        // With payAnswer set, the running total goes 100, 350, 1050, 2550, 6050 and 14050 as each
        // pack is added.
        for (int i = 1; i <= 6; i++)
        {
            Run("click ShopWindow OnClickItem" + i);
            money += packs[i - 1];
            Assert.Equal(money, UserData.GetMoney());
        }

        Run("key Escape", "wait 1");
        Assert.Null(ShopWindow.Instance);
        Assert.True(MenuWindow.Instance.playBtn.activeSelf);
        Assert.Null(SkinWindow.Instance);
    }

    [Fact]
    public void Shop_FromSkins_BackReturnsToSkins()
    {
        OpenSkins();
        // Opening the shop from skins replaces the skin window, and Escape brings skins back while
        // the play button stays hidden.
        Run("click SkinWindow OnShopBtnClick", "wait 1");
        Assert.NotNull(ShopWindow.Instance);
        Assert.Null(SkinWindow.Instance);

        Run("key Escape", "wait 1");
        Assert.Null(ShopWindow.Instance);
        Assert.NotNull(SkinWindow.Instance);
        Assert.False(MenuWindow.Instance.playBtn.activeSelf);
    }
}
