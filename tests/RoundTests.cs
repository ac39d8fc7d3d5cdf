/*
 * Drives whole rounds of the game through GameTest's scripted input. Each test starts the game,
 * leaves the opening screen with Escape, presses play and then times jump touches in frames. It
 * checks the score label, the sounds in printed output, cube counts and the saved best score. Play
 * and JumpAfter are the shared steps that the timings below build on. Later tests cover the result
 * screen's revive and skip paths, theme and character choice at round start, and how a theme draws
 * cube types.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    /// <summary>
    /// A cube starts 4 from the role at 4 a second; a jump lasts 0.4 s, so a jump 36 frames after
    /// the cube came comes down on its centre. JumpAfter waits until 6 frames after the landing.
    /// </summary>
    void Play()
    {
        StartGame();
        Run("key Escape", "wait 0.5", "click MenuWindow OnPlayBtnClick");
    }

    /// <summary>
    /// Frames are turned into seconds at 60 per second, so 35 frames waits about 0.583 s before the
    /// touch; the half second after it lets the jump and landing finish before the caller asserts.
    /// </summary>
    void JumpAfter(int frames)
    {
        Run("wait " + frames / 60f, "click MenuWindow OnJumpBtnTouchDown", "wait 0.5");
    }

    CubeObj[] Cubes()
    {
        return Active<CubeObj>();
    }

    [Fact]
    public void Play_JumpLandsOnTheCube_CentredIsPerfect_ReachedRoleDies()
    {
        UserData.SetHighestScore(2);
        Play();
        Assert.True(MenuWindow.Instance.gameRoot.gameObject.activeSelf);
        Assert.Equal("0", MenuWindow.Instance.scoreLabel.text);
        Assert.Single(Cubes());
        Assert.Equal(GamePlay.Instance.themes[0].GetColorByIndex(0), Cubes()[0].renderer.material.color);
        // The result is dropped so the next Printed call is read as covering only the jump that
        // follows.
        Printed();

        JumpAfter(35);
        string printed = Printed();
        Assert.Contains("audio: jumpClip", printed);
        Assert.Contains("audio: landClip", printed);
        Assert.Contains("audio: perfectClip", printed);
        // A centred landing scores 2, taking the label from 0 to 2.
        Assert.Equal("2", MenuWindow.Instance.scoreLabel.text);
        Assert.Equal("Perfect", Active<TextEffect>().Single().tm.text);
        // A y of 1 means the role stands on the cube's top rather than on the ground at 0.
        Assert.Equal(1f, GamePlay.Instance.GetRole().transform.position.y);

        JumpAfter(20);
        printed = Printed();
        Assert.Contains("audio: landClip", printed);
        // The lowercase match also catches "audio: perfectClip", so this rules out a perfect sound
        // on the off-centre landing, which adds just 1 for a score of 3.
        Assert.DoesNotContain("perfect", printed);
        Assert.Equal("3", MenuWindow.Instance.scoreLabel.text);
        Assert.Equal(3, Cubes().Length);

        Run("wait 1");
        Assert.Contains("audio: deathClip", Printed());
        Assert.True(MenuWindow.Instance.resultRoot.gameObject.activeSelf);
        Assert.True(MenuWindow.Instance.skipBtn.activeSelf);
        // With no further jump the round ends, and because 3 beats the stored best of 2, the best
        // becomes 3.
        Assert.Equal(3, UserData.GetHighestScore());
    }

    [Fact]
    public void Play_JumpAwayFromTheCubeComesBackDown_AndNoJumpInTheAir()
    {
        Play();
        Printed();
        // The second touch comes while the role is still in the air, and the wait is one jump's
        // length.
        Run("click MenuWindow OnJumpBtnTouchDown", "click MenuWindow OnJumpBtnTouchDown", "wait 0.4");
        // Splitting on jumpClip and dropping the text before the first match leaves one piece per
        // occurrence, so Single means the jump sound played once.
        Assert.Single(Printed().Split("jumpClip")[1..]);
        Assert.Equal("0", MenuWindow.Instance.scoreLabel.text);
        Assert.Equal(0f, GamePlay.Instance.GetRole().transform.position.y);
        Assert.Single(Cubes());
    }

    [Fact]
    public void Result_ReviveByGemsAndByAdContinueTheRound_SkipResets()
    {
        UserData.SetHighestScore(10);
        Play();
        JumpAfter(30);
        Run("wait 1");
        Assert.True(MenuWindow.Instance.resultRoot.gameObject.activeSelf);

        // A revive paid in gems hides the result screen and keeps the round's cubes.
        Run("click MenuWindow OnReviveByMoneyBtnClick");
        Assert.False(MenuWindow.Instance.resultRoot.gameObject.activeSelf);
        Assert.Equal(2, Cubes().Length);
        JumpAfter(30);
        // The label reads 2 here and 3 after the ad revive, so revives keep the score earned
        // before the death.
        Assert.Equal("2", MenuWindow.Instance.scoreLabel.text);

        Run("wait 1", "click MenuWindow OnReviveByAdsBtnClick");
        Assert.False(MenuWindow.Instance.resultRoot.gameObject.activeSelf);
        JumpAfter(30);
        Assert.Equal("3", MenuWindow.Instance.scoreLabel.text);

        // Skipping returns to the menu with the score reset and no cubes; 3 is below the stored
        // 10, so the best stays at 10.
        Run("wait 1", "click MenuWindow OnSkipBtnClick", "wait 1");
        Assert.True(MenuWindow.Instance.playBtn.activeSelf);
        Assert.False(MenuWindow.Instance.gameRoot.gameObject.activeSelf);
        Assert.Equal("0", MenuWindow.Instance.scoreLabel.text);
        Assert.Empty(Cubes());
        Assert.Equal(10, UserData.GetHighestScore());
    }

    [Fact]
    public void Result_AdNotWatched_ShowsToastAndStays()
    {
        Play();
        Run("wait 1");
        // The ad callback is invoked by name with "1", the answer this test uses for an ad that
        // was not watched; the toast shows and the result screen stays open.
        Engine.Call(MenuWindow.Instance, "WatchAdsAndRevive_CallBack", "1");
        Assert.Equal("视频广告不可用", MenuWindow.Instance.toast.text);
        Assert.True(MenuWindow.Instance.resultRoot.gameObject.activeSelf);
    }

    [Fact]
    public void Play_UsesTheChosenThemeAndCharacter_RandomModeRollsAnOwnedOne()
    {
        UserData.SetThemeState(4, false);
        UserData.SetCurrentSelectedThemeID(4);
        UserData.SetCharState(7, false);
        // Character 7 is the only character this test unlocks, so random mode has to land on it.
        UserData.SetRandomCharState(true);
        Play();

        Assert.Same(GamePlay.Instance.roleMgr.roles[7], GamePlay.Instance.GetRole());
        // Cubes are parented under the active theme's transform, which is how the test tells which
        // theme built them.
        Assert.Equal(GamePlay.Instance.themes[4].transform, Cubes().Single().transform.parent);
        Assert.Equal(GamePlay.Instance.themes[4].skybox, RenderSettings.skybox);
    }

    [Fact]
    public void Themes_NeverGiveTheSameCubeTypeTwiceInARow_UnlessTheyHaveOne()
    {
        Play();
        ThemeData theme = GamePlay.Instance.themes[0];
        CubeObjPool last = null;
        // last starts as null, so the first draw always passes, and each later draw must differ
        // from the one before it.
        for (int i = 0; i < 20; i++)
        {
            CubeObjPool pool = theme.GetRandomCubeObj().objPool;
            Assert.NotSame(last, pool);
            last = pool;
        }

        // Cutting the theme to one cube template and running Init again leaves a single type,
        // where a repeat is expected.
        theme.cubeObjTemps = new[] { theme.cubeObjTemps[0] };
        theme.Init();
        // The draws run on a task with a 2 s limit, so a draw that never returns fails the test
        // instead of hanging it.
        System.Threading.Tasks.Task<bool> second = System.Threading.Tasks.Task.Run(() => theme.GetRandomCubeObj().objPool == theme.GetRandomCubeObj().objPool);
        Assert.True(second.Wait(2000) && second.Result);
    }
}
