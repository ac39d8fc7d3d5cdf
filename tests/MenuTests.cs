/*
 * Tests for the menu, the daily bonus window, the sound buttons, the exit gift bag and the Logs
 * class. Each test drives the game through text commands, such as "click", "key", "wait" and
 * "labels". It then checks the values stored in UserData, the objects the windows hold, the text
 * the game printed and the GemEffect components that are active. Logs keeps its settings in static
 * fields that outlive a test, so the last test sets them back to their defaults at the end.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Start_ShowsMenuWithBonusOnTop_BackClosesBonusThenQuits()
    {
        // The base constructor emptied PlayerPrefs, so these values are the only saved data the
        // menu finds when StartGame builds the scene.
        PlayerPrefs.SetInt("HighestScore", 7);
        PlayerPrefs.SetInt("Money", 120);
        PlayerPrefs.SetInt("CurrentSelectedThemeID", 3);
        PlayerPrefs.SetInt("HasSound", 0);
        StartGame();
        // Discards the startup output, so that labels holds only what the "labels" command prints.
        Printed();
        Run("labels");
        string labels = Printed();

        Assert.Contains("highScoreLabel: 7", labels);
        Assert.Contains("moneyBehaviour/label: 120", labels);
        Assert.Contains("window UI Root/DailyBonusWindow(Clone)", labels);
        Assert.Equal(UserData.GetThemeColor(3), MenuWindow.Instance.playBtnSprite.color);
        Assert.True(MenuWindow.Instance.soundOffBtn.activeSelf);
        Assert.False(MenuWindow.Instance.soundOnBtn.activeSelf);

        // The first Escape closes the bonus window, which lies on top. The wait lets the window
        // finish closing before Instance is checked.
        Run("key Escape", "wait 0.5");
        Assert.Null(DailyBonusWindow.Instance);
        Assert.False(Application.quitRequested);
        // With no window left open, Escape quits the game.
        Run("key Escape");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void DailyBonus_ClaimsTheDaysGemsOnceADay()
    {
        StartGame();
        Run("click DailyBonusWindow OnClickGetBtn", "wait 1");

        Assert.Equal(50, UserData.GetMoney());
        Assert.Equal(1, UserData.GetBonusCount());
        Assert.Contains("audio: rewardClip", Printed());
        Assert.Equal("50", MenuWindow.Instance.moneyBehaviour.label.text);
        Assert.True(DailyBonusWindow.Instance.items[0].already.activeSelf);
        Assert.True(DailyBonusWindow.Instance.items[1].cannot.activeSelf);

        // A second claim on the same day changes nothing: the money and the bonus count stay as
        // they are, and no sound is printed.
        Run("click DailyBonusWindow OnClickGetBtn", "wait 1");
        Assert.Equal(50, UserData.GetMoney());
        Assert.Equal(1, UserData.GetBonusCount());
        Assert.DoesNotContain("audio:", Printed());

        Run("click DailyBonusWindow OnBackBtnDown", "wait 0.5");
        Assert.Null(DailyBonusWindow.Instance);
    }

    [Fact]
    public void DailyBonus_DayThreeUnlocksACharacter_DaySevenGemsAndATheme_ThenNoMore()
    {
        // A count of 2 makes the next claim the third day's item. The money stays 0 because that
        // day gives a character, not gems.
        UserData.SetBonusCount(2);
        StartGame();
        Assert.True(DailyBonusWindow.Instance.items[2].normal.activeSelf);
        Run("click DailyBonusWindow OnClickGetBtn");
        Assert.Equal(1, UserData.GetOwnCharNum());
        Assert.Equal(0, UserData.GetMoney());

        UserData.SetBonusCount(6);
        // Setting the last login back one day lets another claim count as a new day. With a count
        // of 6, the claim is the seventh day's 50 gems and a theme.
        UserData.SetLastLoginTime(DateTime.Now.AddDays(-1).ToBinary());
        Run("click DailyBonusWindow OnClickGetBtn");
        Assert.Equal(50, UserData.GetMoney());
        Assert.Equal(1, UserData.GetOwnThemeNum());
        Assert.Equal(7, UserData.GetBonusCount());

        // After the seventh claim the count is 7. A further day adds nothing, and every item shows
        // as already claimed.
        UserData.SetLastLoginTime(DateTime.Now.AddDays(-1).ToBinary());
        Run("click DailyBonusWindow OnClickGetBtn");
        Assert.Equal(50, UserData.GetMoney());
        Assert.All(DailyBonusWindow.Instance.items, item => Assert.True(item.already.activeSelf));
    }

    [Fact]
    public void Sound_OnButtonSilencesAndSaves_OffButtonRestores()
    {
        StartGame();
        Printed();
        Run("click MenuWindow OnSoundOnBtnDown");

        Assert.False(UserData.HasSound());
        Assert.True(MenuWindow.Instance.soundOffBtn.activeSelf);
        Assert.False(MenuWindow.Instance.soundOnBtn.activeSelf);
        Assert.Equal(0f, NGUITools.soundVolume);
        // With the sound off, even the reward claim prints no audio line.
        Run("click DailyBonusWindow OnClickGetBtn");
        Assert.DoesNotContain("audio:", Printed());

        Run("click MenuWindow OnSoundOffBtnDown");
        Assert.True(UserData.HasSound());
        Assert.True(MenuWindow.Instance.soundOnBtn.activeSelf);
        Assert.Contains("audio: buttonClip", Printed());
    }

    [Fact]
    public void ExitGift_ReceiveAddsGemsWithBurstAndStays_CloseQuits()
    {
        StartGame();
        // The first Escape closes the bonus window, so the later Escape acts on the menu.
        // Receiving the gift adds 50 gems, starts 25 GemEffect objects and hides the gift bag
        // without quitting.
        Run("key Escape", "wait 0.5", "click MenuWindow ShowGitfBagWhenClose", "click GiftBagWindow OnReceiveBtnClick");

        Assert.Equal(50, UserData.GetMoney());
        Assert.Equal(25, Active<GemEffect>().Length);
        Assert.Empty(Active<GiftBagWindow>());
        Assert.False(Application.quitRequested);
        // After 2.5 seconds the effects are gone and the money label shows the new total.
        Run("wait 2.5");
        Assert.Empty(Active<GemEffect>());
        Assert.Equal("50", MenuWindow.Instance.moneyBehaviour.label.text);

        // Closing the gift bag with Escape quits the game and grants no further gems.
        Run("click MenuWindow ShowGitfBagWhenClose", "key Escape");
        Assert.Equal(50, UserData.GetMoney());
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ExitGame_QuitsThroughTheActivity()
    {
        StartGame();
        Run("click MenuWindow ExitGame");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void Logs_PrintAtOrAboveTheLevel_WithPrefixes_DebugOnlyWhenEnabled()
    {
        // At Warning level, Log is filtered out. Warning and Error print with their prefixes, and
        // the extra arguments are joined with ", ", null printing as "null". Debug prints only
        // while m_enableDebug is true, even below the set level.
        Logs.m_Level = Logs.Level.Warning;
        Logs.m_enableDebug = false;
        Logs.Log("plain");
        Logs.Warning("w", null, 3);
        Logs.Error("e");
        Logs.Debug("d");
        Logs.m_enableDebug = true;
        Logs.Debug("on");
        Logs.m_Level = Logs.Level.Log;

        // The Replace removes "\r", so the expected text matches on platforms whose line ending is
        // "\r\n".
        Assert.Equal("~~## Warning ##~~w, null, 3\n~~## ERROR ##~~e\non\n", Printed().Replace("\r", ""));
        // Restores the default, because Logs keeps it in a static field that other tests share.
        Logs.m_enableDebug = false;
    }
}
