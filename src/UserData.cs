/*
 * Static wrapper over PlayerPrefs for all persistent player state: money, high score, sound and
 * ads switches, daily bonus data, and per-ID lock flags and selections for characters and themes.
 * Every value is read with a default, so a fresh install starts with zero money, sound and ads on,
 * character and theme 0 selected, and every character and theme locked. Setters save immediately,
 * except SetBonusCount. Callers combine calls, for example setting the random flag and the current
 * ID separately.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UserData {

    /// <summary>
    /// These counts bound every ID loop here, and the scroll views create exactly this many tiles.
    /// </summary>
    public const int CharNum = 19;
    public const int ThemeNum = 9;

    /// <summary>
    /// One colour per theme, indexed by theme ID; nine entries match ThemeNum.
    /// </summary>
    private static readonly Color[] themeColors = 
        {
            new Color(0.91764706f, 0.39215687f, 0.14509805f), 
            new Color(0.60784316f, 0.22745098f, 1), 
            new Color(0.19215687f, 0.58431375f, 0.99607843f), 
            new Color(0.9607843f, 0.3529412f, 0.24705882f), 
            new Color(0.99215686f, 0.15686275f, 0.54901963f), 
            new Color(0.9019608f, 0.25882354f, 0.15294118f), 
            new Color(0.8039216f, 0.20392157f, 1), 
            new Color(0.3137255f, 0.5372549f, 1), 
            new Color(0.84705883f, 0.03529412f, 0.16470589f)
        };

    // num of gift bags taken
    public static int GetGiftBagCount()
    {
        return PlayerPrefs.GetInt("GiftBagCount", 0);
    }
    public static void SetGiftBagCount(int count)
    {
        PlayerPrefs.SetInt("GiftBagCount", count);
        PlayerPrefs.Save();
    }

    public static bool ConsumeMoney(int money)
    {
        // With 500 stored, ConsumeMoney(400) leaves 100 and returns true, while ConsumeMoney(600)
        // changes nothing and returns false.
        int num = GetMoney();
        // have enough money and can consume
        if (num >= money)
        {
            num -= money;
            SetMoney(num);
            return true;
        }
        else
        {
            return false;
        }
    }

    public static void AddMoney(int money)
    {
        int num = GetMoney();
        num += money;
        SetMoney(num);
    }

    public static int GetMoney()
    {
        return PlayerPrefs.GetInt("Money", 0);
    }

    public static void SetMoney(int money)
    {
        PlayerPrefs.SetInt("Money", money);
        PlayerPrefs.Save();
    }

    public static int GetHighestScore()
    {
        return PlayerPrefs.GetInt("HighestScore", 0);
    }

    public static void SetHighestScore(int score)
    {
        PlayerPrefs.SetInt("HighestScore", score);
        PlayerPrefs.Save();
    }

    public static bool IsRandomChar()
    {
        // Only a stored 1 counts as random; the default 0 means a concrete selection.
        return PlayerPrefs.GetInt("RandomChar", 0) == 1;
    }

    public static void SetRandomCharState(bool random)
    {
        PlayerPrefs.SetInt("RandomChar", random ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static int GetCurrentSelectedCharID()
    {
        return PlayerPrefs.GetInt("CurrentSelectedCharID", 0);
    }

    public static void SetCurrentSelectedCharID(int charId)
    {
        PlayerPrefs.SetInt("CurrentSelectedCharID", charId);
        PlayerPrefs.Save();
    }

    public static int GetOwnCharNum()
    {
        // Counts IDs whose lock flag is not 1; with nothing unlocked this returns 0.
        int count = 0;
        for (int i = 0; i < CharNum; i++)
        {
            if (!IsCharLocked(i))
                count++;
        }
        return count;
    }

    public static int GetRandomCharID()
    {
        List<int> charIDs = new List<int>();

        for (int i = 0; i < CharNum; i++)
        {
            if (!IsCharLocked(i))
                charIDs.Add(i);
        }

        if (charIDs.Count > 0)
        {
            // Random.Range with int bounds excludes the upper bound, so the index always falls
            // inside the list.
            return charIDs[UnityEngine.Random.Range(0, charIDs.Count)];
        }
        else
        {
            // Returned when no character is unlocked, which is the same value as a real ID.
            return 0;
        }
    }

    /// <summary>
    /// Same draw as GetRandomCharID but over locked characters; returns 0 when every character is
    /// already unlocked.
    /// </summary>
    public static int GetRandomNotOwnCharID()
    {
        List<int> charIDs = new List<int>();

        for (int i = 0; i < CharNum; i++)
        {
            if (IsCharLocked(i))
                charIDs.Add(i);
        }

        if (charIDs.Count > 0)
        {
            return charIDs[UnityEngine.Random.Range(0, charIDs.Count)];
        }
        else
        {
            return 0;
        }
    }

    public static void SetCharState(int charId, bool locked)
    {
        // Stored as 1 for locked and 0 for unlocked, under the prefix plus the ID, for example
        // Char3.
        PlayerPrefs.SetInt("Char" + charId, locked ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool IsCharLocked(int charId)
    {
        // A missing key defaults to 1, which is why every character starts locked.
        return PlayerPrefs.GetInt("Char" + charId, 1) == 1;
    }

    public static bool IsRandomTheme()
    {
        return PlayerPrefs.GetInt("RandomTheme", 0) == 1;
    }

    public static void SetRandomThemeState(bool random)
    {
        PlayerPrefs.SetInt("RandomTheme", random ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static int GetCurrentSelectedThemeID()
    {
        return PlayerPrefs.GetInt("CurrentSelectedThemeID", 0);
    }

    public static void SetCurrentSelectedThemeID(int themeId)
    {
        PlayerPrefs.SetInt("CurrentSelectedThemeID", themeId);
        PlayerPrefs.Save();
    }

    public static int GetOwnThemeNum()
    {
        int count = 0;
        for (int i = 0; i < ThemeNum; i++)
        {
            if (!IsThemeLocked(i))
                count++;
        }
        return count;
    }

    public static int GetRandomThemeID()
    {
        List<int> themeIDs = new List<int>();

        for (int i = 0; i < ThemeNum; i++)
        {
            if (!IsThemeLocked(i))
                themeIDs.Add(i);
        }

        if (themeIDs.Count > 0)
        {
            return themeIDs[UnityEngine.Random.Range(0, themeIDs.Count)];
        }
        else
        {
            return 0;
        }
    }

    public static int GetRandomNotOwnThemeID()
    {
        List<int> themeIDs = new List<int>();

        for (int i = 0; i < ThemeNum; i++)
        {
            if (IsThemeLocked(i))
                themeIDs.Add(i);
        }

        if (themeIDs.Count > 0)
        {
            return themeIDs[UnityEngine.Random.Range(0, themeIDs.Count)];
        }
        else
        {
            return 0;
        }
    }

    public static void SetThemeState(int themeId, bool locked)
    {
        PlayerPrefs.SetInt("Theme" + themeId, locked ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static bool IsThemeLocked(int themeId)
    {
        return PlayerPrefs.GetInt("Theme" + themeId, 1) == 1;
    }

    public static Color GetThemeColor(int themeId)
    {
        // The ID must be between 0 and ThemeNum - 1, or the array index throws.
        return themeColors[themeId];
    }

    /// <summary>
    /// Relocks everything and zeroes money, bonus count, last login time and high score.
    /// Selections, random flags, sound, ads, volume and gift bag count are left as they are.
    /// </summary>
    public static void Clear()
    {
        for (int i = 0; i < ThemeNum; i++)
        {
            UserData.SetThemeState(i, true); // locked = true
        }
        for (int i = 0; i < CharNum; i++)
        {
            UserData.SetCharState(i, true);
        }
        UserData.SetMoney(0);
        UserData.SetBonusCount(0);
        UserData.SetLastLoginTime(0);
        UserData.SetHighestScore(0);
    }

    public static bool HasSound()
    {
        return PlayerPrefs.GetInt("HasSound", 1) == 1;
    }

    public static void SetSoundState(bool hasSound)
    {
        // Keeps three values in step: the on/off flag, the live NGUI volume, and the stored NGUI
        // volume that SoundMgr restores in Awake.
        PlayerPrefs.SetInt("HasSound", hasSound ? 1 : 0);
        PlayerPrefs.Save();
        if (hasSound)
        {
            NGUITools.soundVolume = 1;
            UserData.SetNGUISoundVolume(1);
        }
        else
        {
            NGUITools.soundVolume = 0;
            UserData.SetNGUISoundVolume(0);
        }
    }

    public static void SetNGUISoundVolume(float volume)
    {
        PlayerPrefs.SetFloat("NGUIVolume", volume);
        PlayerPrefs.Save();
    }

    public static float GetNGUISoundVolume()
    {
        return PlayerPrefs.GetFloat("NGUIVolume", 1f);
    }

    public static long GetLastLoginTime()
    {
        // Stored as a string because PlayerPrefs has no 64-bit integer setter; the default "0"
        // parses to zero.
        return Int64.Parse(PlayerPrefs.GetString("LastLoginTime", "0"));
    }

    public static void SetLastLoginTime(long time)
    {
        PlayerPrefs.SetString("LastLoginTime", time.ToString());
        PlayerPrefs.Save();
    }

    public static bool IsSameToday(long t1, long t2)
    {
        // Compares calendar dates only, so 23:59 and 00:01 on the next day differ, while 00:01 and
        // 23:59 on the same day match. Inputs are DateTime.ToBinary values, as produced by
        // GetTime.
        DateTime d1 = DateTime.FromBinary(t1);
        DateTime d2 = DateTime.FromBinary(t2);
        if (d1.Year == d2.Year && d1.Month == d2.Month && d1.Day == d2.Day)
        {
            return true;
        }
        else
            return false;
    }

    public static long GetTime()
    {
        // Local time encoded with ToBinary, which keeps the DateTimeKind so FromBinary restores
        // it.
        return System.DateTime.Now.ToBinary();
    }

    // 签到天数
    public static int GetBonusCount()
    {
        return PlayerPrefs.GetInt("BonusCount", 0);
    }

    public static void SetBonusCount(int count)
    {
        // No Save follows, so this value reaches disk only when PlayerPrefs is next saved.
        PlayerPrefs.SetInt("BonusCount", count);
    }

    public static void UnlockRandomOneChar()
    {
        List<int> charIds = new List<int>();

        for (int i = 0; i < CharNum; i++)
        {
            if (IsCharLocked(i))
                charIds.Add(i);
        }
        
        // Unlocks one locked character chosen uniformly at random, and does nothing when all are
        // already unlocked.
        if (charIds.Count > 0)
        {
            int index = charIds[UnityEngine.Random.Range(0, charIds.Count)];
            UserData.SetCharState(index, false);
        }
    }

    public static void UnlockRandomOneTheme()
    {
        List<int> themeIds = new List<int>();

        for (int i = 0; i < ThemeNum; i++)
        {
            if (IsThemeLocked(i))
                themeIds.Add(i);
        }
        
        if (themeIds.Count > 0)
        {
            int index = themeIds[UnityEngine.Random.Range(0, themeIds.Count)];
            UserData.SetThemeState(index, false);
        }
    }

    public static bool HasAds()
    {
        // Defaults to 1, so ads stay on until SetAdsState(false) is stored.
        return PlayerPrefs.GetInt("HasAds", 1) == 1;
    }

    public static void SetAdsState(bool hasAds)
    {
        PlayerPrefs.SetInt("HasAds", hasAds ? 1 : 0);
        PlayerPrefs.Save();
    }
}
