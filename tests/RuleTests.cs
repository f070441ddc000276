// The rules, branches and error paths the jobs rest on.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// Drives the rope game from the main screen. It opens the chooser, picks the rope game and
    /// waits 1.5 s for it to start. It then taps once at screen point (360, 900) and waits 5 s,
    /// after which the callers expect the round to be over as a loss.
    /// </summary>
    static void EnterRopeGameAndLose()
    {
        Host.Tap("Btn_Games");
        Host.Tap("Btn_RopeGame");
        Host.Wait(1.5f);
        Host.Tap(360, 900);
        Host.Wait(5f);
    }

    [Fact]
    public void StarFile_ShortFileGivesStartStarsAndASavedBalanceComesBack()
    {
        Game.Fresh();
        Directory.CreateDirectory(Path.GetDirectoryName(Game.StarFile));
        // A two-byte star file is written before the first launch, and the game must fall back to
        // the start balance of 10 instead of failing on it.
        File.WriteAllBytes(Game.StarFile, new byte[] { 1, 2 });
        Game.Launch();
        Assert.Equal("10", Game.Text("StarCount"));
        // The "r" key adds 5 stars, so the next launch must read 15 back, which shows the new
        // balance was written over the short file.
        Host.Key("r");
        Game.Launch();
        Assert.Equal("15", Game.Text("StarCount"));
    }

    [Fact]
    public void StarFile_ACardTakenOutSinceTheLastRunLeavesTheBalanceAndAchievementsWorking()
    {
        Game.Fresh();
        // Both flags are stored before launch. The balance must still start at 10 and reach 15
        // after "r", and those 5 stars must also be counted in Achieve_Cnt0.
        PlayerPrefs.SetInt("Directory_Exists", 1);
        PlayerPrefs.SetInt("DataPath_Exists", 1);
        Game.Launch();
        Assert.Equal("10", Game.Text("StarCount"));
        Host.Key("r");
        Assert.Equal("15", Game.Text("StarCount"));
        Assert.Equal(5, PlayerPrefs.GetInt("Achieve_Cnt0"));
    }

    [Fact]
    public void Achievement_IsReportedOnceWhenItsCountOverAllRunsReachesTheTarget()
    {
        Game.Fresh();
        // The count starts at 9 from earlier runs, and two taps on Head raise it to 11. The unlock
        // message for ach_pets must appear exactly once, even though the count keeps rising.
        PlayerPrefs.SetInt("Achieve_Cnt2", 9);
        Game.Launch();
        // The premium popup is closed first so that the taps reach the main screen.
        Host.Tap("Btn_PremiumClose");
        Host.Wait(0.5f);
        Host.Tap("Head");
        Host.Tap("Head");
        Assert.Single(Regex.Matches(Game.Log.ToString(), "achievement unlocked: ach_pets"));
        Assert.Equal(11, PlayerPrefs.GetInt("Achieve_Cnt2"));
    }

    [Fact]
    public void PayingButtons_ExactlyEnoughPaysOneFewerOpensTheRequirementPopup()
    {
        // Starting with exactly 3 stars, entering the rope game is allowed and leaves 0, so the
        // rope game costs 3.
        Game.Start(3);
        Host.Tap("Btn_Games");
        Host.Tap("Btn_RopeGame");
        Assert.Equal("0", Game.Text("StarCount"));

        // A red firework costs 2 stars, so with 1 star popup 7 must not open. Popup 12 opens
        // instead and the balance stays 1. Btn_RequireShop then replaces popup 12 with popup 6.
        Game.Start(1);
        Host.Tap("Btn_Fireworks");
        Host.Tap("Btn_FireRed");
        Host.Wait(0.5f);
        Assert.False(Game.Open(7));
        Assert.True(Game.Open(12));
        Assert.Equal("1", Game.Text("StarCount"));
        Host.Tap("Btn_RequireShop");
        Host.Wait(0.5f);
        Assert.False(Game.Open(12));
        Assert.True(Game.Open(6));
    }

    [Fact]
    public void StarsSpent_CountTowardAchievementOne()
    {
        Game.Start();
        Host.Tap("Btn_Games");
        Host.Tap("Btn_RopeGame");
        // The 3 stars paid for the rope game must also be added to Achieve_Cnt1.
        Assert.Equal(3, PlayerPrefs.GetInt("Achieve_Cnt1"));
    }

    [Fact]
    public void GameChooser_BackdropEscapeAndCloseButtonCloseIt()
    {
        Game.Start();
        // All three closers run against the same started game. Each one must close popup 8 without
        // charging anything, so the balance is still 10 after every pass.
        foreach (string close in new[] { "GameBackdrop", "escape", "Btn_GameClose" })
        {
            Host.Tap("Btn_Games");
            Assert.True(Game.Open(8));
            if (close == "escape") Host.Key(close); else Host.Tap(close);
            Host.Wait(0.5f);
            Assert.False(Game.Open(8));
            Assert.Equal("10", Game.Text("StarCount"));
        }
    }

    [Fact]
    public void Fireworks_NoSecondShotDuringTheLockout()
    {
        Game.Start();
        Host.Tap("Btn_Fireworks");
        Host.Tap("Btn_FireRed");
        Host.Wait(0.6f);
        // Both taps come within the lockout. Only the first shot's 2 stars are charged (10 to 8),
        // and no yellow firework is spawned.
        Host.Tap("FireworkRed(Clone)");
        Host.Tap(110, 240);
        Assert.Equal("8", Game.Text("StarCount"));
        Assert.Null(Game.Find("FireworkYellow(Clone)"));
    }

    [Fact]
    public void Button_ReleaseAwayFromThePressedButtonDoesNothing()
    {
        Game.Start();
        // The press lands on the star button and the release lands at (600, 300). One engine step
        // after each lets the input register, and popup 6 must stay closed.
        Vector3 p = Camera.main.WorldToScreenPoint(Game.Find("Btn_Star").transform.position);
        Engine.Press(p.x, p.y);
        Engine.Step(Host.Step);
        Engine.Release(600, 300);
        Engine.Step(Host.Step);
        Assert.False(Game.Open(6));
    }

    [Fact]
    public void Name_LongerThanEightLettersKeepsTheOldNameAndReopensTheKeyboard()
    {
        Game.Start();
        Host.Tap("Btn_ChangeName");
        // The over-long name is rejected, so PlayerName keeps "Owl". After 0.1 s the keyboard
        // accepts a two-letter name.
        Host.Type("NineLetter");
        Assert.Equal("Owl", Game.Text("PlayerName"));
        Host.Wait(0.1f);
        Host.Type("Ok");
        Assert.Equal("Ok", Game.Text("PlayerName"));
    }

    [Fact]
    public void ResultPopup_ASecondClickDoesNothing()
    {
        Game.Start();
        EnterRopeGameAndLose();
        Assert.True(Game.Open(3));
        // The saved balance is read before the double tap, and the two restart taps together must
        // cost 3 stars, not 6.
        int stars = Game.SavedStars();
        Host.Tap("Btn_RopeRestart");
        Host.Tap("Btn_RopeRestart");
        Assert.Equal(stars - 3, Game.SavedStars());
    }

    [Fact]
    public void FlyingRestart_ShowsTheStarsSpent()
    {
        Game.Start();
        Host.Tap("Btn_Games");
        Host.Tap("Btn_FlyingGame");
        Host.Wait(1.5f);
        // One tap on the fly area followed by a 3 s wait ends the flight and opens result popup 5.
        Host.Tap("FlyArea");
        Host.Wait(3f);
        Assert.True(Game.Open(5));
        Host.Tap("Btn_FlyRestart");
        Assert.Equal("-3", Game.Text("UsedStar(Clone)"));
    }

    [Fact]
    public void Escape_DoesNothingWhileAPopupMakesTheScreenNotExitable()
    {
        // A fresh launch shows a popup, and escape must not open popup 4 while it is up.
        Game.Fresh();
        Game.Launch();
        Host.Key("escape");
        Host.Wait(0.5f);
        Assert.False(Game.Open(4));
    }

    [Fact]
    public void BestScore_OnlyRises()
    {
        Game.Fresh();
        // A stored best of 5 must survive a losing round. The result shows 5, the stored value
        // stays 5, and nothing is posted to board_rope.
        PlayerPrefs.SetInt("BestScore_Game00", 5);
        Game.Launch();
        Host.Tap("Btn_PremiumClose");
        Host.Wait(0.5f);
        EnterRopeGameAndLose();
        Assert.Equal("5", Game.Text("RopeResultBest"));
        Assert.Equal(5, PlayerPrefs.GetInt("BestScore_Game00"));
        Assert.DoesNotContain("board_rope", Game.Log.ToString());
    }

    [Fact]
    public void Purchases_CreditAndRefundTheStarsOfTheirOwnProduct()
    {
        Game.Start();
        Host.Tap("Btn_Star");
        // A purchased stars_700 record credits 700 on Pack2 (10 to 710). A refunded stars_300
        // record then takes 300 back on Pack1 (710 to 410).
        INABManager.RecordPurchase("stars_700", INABPurchase.PurchaseState.PURCHASED);
        Host.Tap("Btn_Pack2");
        Assert.Equal("710", Game.Text("StarCount"));
        INABManager.RecordPurchase("stars_300", INABPurchase.PurchaseState.REFUNDED);
        Host.Tap("Btn_Pack1");
        Assert.Equal("410", Game.Text("StarCount"));
    }

    [Theory]
    [InlineData(5, false)]
    [InlineData(6, true)]
    public void Voice_SixLoudSamplesInARowAreSpeechFiveAreNot(int loud, bool heard)
    {
        Game.Start();
        Host.Tap("Btn_Voice");
        Host.Wait(1.1f);
        // Five loud samples leave popup 10 closed, while six in a row open it.
        Microphone.Hear(Game.Wav(loud, 0.1f));
        Host.Wait(0.3f);
        Assert.Equal(heard, Game.Open(10));
    }

    [Fact]
    public void Voice_AMicrophoneWithout44100RecordsAtItsTopRateAndRepeatsAtThatRate()
    {
        Game.Fresh();
        // The range 8000 to 16000 excludes 44100, so the recorded clip that Btn_Repeat plays back
        // must be at the top rate, 16000.
        Microphone.minFrequency = 8000;
        Microphone.maxFrequency = 16000;
        Game.Launch();
        Host.Tap("Btn_PremiumClose");
        Host.Wait(0.5f);
        Host.Tap("Btn_Voice");
        Host.Wait(1.1f);
        Microphone.Hear(Game.Wav(22050, 0.5f));
        Host.Wait(1.6f);
        Host.Tap("Btn_Repeat");
        Assert.Equal(16000, Game.Find("VoiceRepeater").audio.clip.frequency);
    }

    [Fact]
    public void LocalData_BinderRefusesAnythingButAnInt()
    {
        Game.Fresh();
        Engine.Clear();
        // The engine is cleared and a lone Manager_LocalData is built so that LoadData can be
        // called on it directly.
        Manager_LocalData data = new GameObject("LocalData").AddComponent<Manager_LocalData>();
        Engine.Load();
        // A serialized string "7" is not an int, so LoadData must return 0 rather than that value.
        using (FileStream f = File.Create(Game.StarFile)) new BinaryFormatter().Serialize(f, "7");
        Assert.Equal(0, data.LoadData());
    }
}
