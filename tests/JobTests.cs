// One test a job, through the example's scene, as a player plays it.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from Game.Fresh or Game.Start, so it sees no prefs, star file or objects left
/// by another test. The assembly attribute in Game.cs runs the tests one at a time, which they need
/// because Engine, PlayerPrefs and the console writer are static.
/// </summary>
public class JobTests
{
    [Fact]
    public void Launch_ShowsTwoSplashesThenMainWithPremiumPopupAndSavedStars()
    {
        // The star file holds 42 before launch, and the main screen must show that number rather
        // than a default.
        Game.Fresh(42);
        Scene.Build();
        Host.Wait(0.5f);
        Assert.Equal("splash screen 1", Game.Text("Splash0"));
        Host.Wait(1.5f);
        Assert.Null(Game.Find("Splash0"));
        Assert.Equal("splash screen 2", Game.Text("Splash1"));
        // The waits add up to 0.5 + 1.5 + 1.2 = 3.2 s, the same wait Game.Launch uses to reach the
        // main screen.
        Host.Wait(1.2f);
        Assert.Null(Game.Find("Splash1"));
        Assert.Equal("42", Game.Text("StarCount"));
        // Panel 13 is the premium popup, which is open as soon as the main screen shows.
        Assert.True(Game.Open(13));
        Host.Wait(7f);
        Assert.Equal("Hoot", Game.Sound("Manager_BGS"));
    }

    [Fact]
    public void PremiumPopup_StoreButtonOpensStoreAndCloseLetsEscapeWorkAgain()
    {
        Game.Fresh();
        Game.Launch();
        Host.Tap("Btn_PremiumStore");
        // The stub's Application.OpenURL prints "[url] " and the address, so the test reads the
        // opened link from the captured console.
        Assert.Contains("[url] market://details?id=com.example.owlp", Game.Log.ToString());
        Host.Tap("Btn_PremiumClose");
        Host.Wait(0.5f);
        Assert.False(Game.Open(13));
        // Escape is tried only after the popup closes, and it must open panel 4, the quit popup.
        Host.Key("escape");
        Host.Wait(0.1f);
        Assert.True(Game.Open(4));
    }

    [Fact]
    public void Petting_ReactsToHeadBodyFootAndHopsToTheOtherSide()
    {
        Game.Start();
        Host.Tap("Head");
        Assert.Equal("HeadPet", Game.Sound("Manager_EFF"));
        Assert.Equal("PetHead", Game.Clip("Owl"));
        Host.Tap("Body");
        Assert.Equal("BodyPet", Game.Sound("Manager_EFF"));
        Assert.Equal("PetBody", Game.Clip("Owl"));
        Host.Tap("Foot");
        Assert.Equal("FootPet", Game.Sound("Manager_EFF"));
        Assert.Equal("PetFoot", Game.Clip("Owl"));
        // Achieve_Cnt2 counts pets, so the three taps above leave it at 3.
        Assert.Equal(3, PlayerPrefs.GetInt("Achieve_Cnt2"));
        Host.Tap("HopRightSpot");
        Assert.Equal(Manager_Character.STATUS.IS_JUMP, Game.Owl.stat);
        Assert.Equal("HopLeft", Game.Clip("OwlMover"));
        // The hop has ended by 0.6 s, when the owl is idle again and a tap on its head counts as a
        // pet once more.
        Host.Wait(0.6f);
        Assert.Equal(Manager_Character.STATUS.IS_IDLE, Game.Owl.stat);
        Host.Tap("Head");
        Assert.Equal(4, PlayerPrefs.GetInt("Achieve_Cnt2"));
    }

    [Fact]
    public void Sleep_FallsAsleepWhenIdleAndATapWakesIt()
    {
        Game.Start();
        // Ten seconds with no input put the owl to sleep; 20 s more turn the clip to DeepSleep.
        Host.Wait(10f);
        Assert.Equal(Manager_Character.STATUS.IS_SLEEP, Game.Owl.stat);
        Assert.Equal("FallAsleep", Game.Clip("Owl"));
        Host.Wait(20f);
        Assert.Equal("DeepSleep", Game.Clip("Owl"));
        Host.Wait(1.1f);
        // Z2's alpha drops below 1 while the owl sleeps, so the Z marks fade.
        Assert.True(Game.Find("Z2").renderer.material.color.a < 1);
        Host.Tap("Body");
        Assert.Equal(Manager_Character.STATUS.IS_IDLE, Game.Owl.stat);
        Assert.Null(Game.Find("SleepZ"));
    }

    [Fact]
    public void TapEffect_SpawnsAColouredParticleThatGrowsFadesAndGoes()
    {
        Game.Start();
        // The tap uses screen coordinates, not an object name, so it lands on no button and only
        // the tap effect spawns.
        Host.Tap(100, 100);
        Assert.NotNull(Game.Find("TapEffect(Clone)"));
        Host.Wait(1.5f);
        Assert.Null(Game.Find("TapEffect(Clone)"));
        Host.Tap(100, 100);
        GameObject tap = Game.Find("TapEffect(Clone)");
        Color c = tap.transform.GetChild(1).GetComponent<ParticleSystem>().startColor;
        // Only red, green and blue are compared, so the particle's alpha may differ from the
        // listed colour.
        Assert.Contains(Game.Find("Manager_Input").GetComponent<Manager_Input>().clr_click, k => k.r == c.r && k.g == c.g && k.b == c.b);
        Transform splash = tap.transform.GetChild(2);
        Host.Wait(0.1f);
        Assert.True(splash.localScale.x > 0 && splash.renderer.material.color.a > 0);
        Host.Wait(1f);
        // The splash has grown and faded within the 1.1 s waited since the second tap, and by then
        // it is gone.
        Assert.Null(Game.Find("Splash"));
    }

    [Fact]
    public void Stars_ShowSaveAddFiveOnRAndReloadOnFocus()
    {
        Game.Start();
        // With no star file the main screen shows 10 stars. The r key adds 5 and writes the file
        // at once, which gives 15.
        Assert.Equal("10", Game.Text("StarCount"));
        Host.Key("r");
        Assert.Equal("15", Game.Text("StarCount"));
        Assert.Equal(15, Game.SavedStars());
        Game.SaveStars(99);
        // The file is changed behind the game's back, and the focus message makes it read the file
        // again.
        Host.Send("Manager_Star", "OnApplicationFocus", "true");
        Assert.Equal("99", Game.Text("StarCount"));
    }

    [Fact]
    public void GameChooser_PaysAndSendsTheOwlIntoTheRopeGame()
    {
        Game.Start();
        Host.Tap("Btn_Games");
        Assert.True(Game.Open(8));
        Host.Tap("Btn_RopeGame");
        // Entering the rope game costs 3 stars: 10 becomes 7 at the tap.
        Assert.Equal("7", Game.Text("StarCount"));
        Host.Wait(1.5f);
        Assert.False(Game.Open(8));
        Assert.NotNull(Game.Find("Game00"));
        Assert.Equal(Manager_Character.STATUS.IS_GAME, Game.Owl.stat);
    }

    [Fact]
    public void RopeGame_TimedJumpsCountTurnsThatComeSoonerAndAMissEndsTheRound()
    {
        Game.Start();
        Host.Tap("Btn_Games");
        Host.Tap("Btn_RopeGame");
        Host.Wait(1.5f);
        // Screen x 360 is the middle of the default 720-pixel width; the tap starts the round.
        Host.Tap(360, 900);
        Assert.Equal("GO", Game.Text("Go"));
        Host.Wait(1.6f);
        Host.Tap("Star(Clone)");
        Assert.Equal("1", Game.Text("RopeStars"));
        List<float> turns = Game.JumpRope(4);
        Assert.Equal(4, turns.Count);
        // The fourth turn comes faster than the first, so the rope speeds up.
        Assert.True(turns[3] - turns[2] < turns[1] - turns[0]);
        // With no jump for 3 s the rope hits the owl and panel 3, the round's result, opens.
        Host.Wait(3f);
        Assert.True(Game.Open(3));
        Assert.Equal("4", Game.Text("RopeResultCount"));
        Assert.Equal("4", Game.Text("RopeResultBest"));
        Assert.Equal(4, PlayerPrefs.GetInt("BestScore_Game00"));
        Assert.Equal(4, PlayerPrefs.GetInt("Achieve_Cnt3"));
        Assert.Contains("[sign-in] score 4 to board_rope", Game.Log.ToString());
        // The 7 left after entry plus the one star that RopeStars shows give the saved 8;
        // restarting pays 3 again, which leaves 5.
        Assert.Equal(8, Game.SavedStars());
        Host.Tap("Btn_RopeRestart");
        Host.Wait(1f);
        Assert.False(Game.Open(3));
        Assert.Equal(5, Game.SavedStars());
        Assert.Equal("Tap to start", Game.Text("Ready"));
        Host.Tap("Btn_BackRope");
        Host.Wait(0.6f);
        // The back button removes the game's objects and the owl goes back to idle.
        Assert.Null(Game.Find("Game00"));
        Assert.Equal(Manager_Character.STATUS.IS_IDLE, Game.Owl.stat);
    }

    [Fact]
    public void FlyingGame_HopsPassObstaclesAndTheResultShows()
    {
        Game.Start();
        Host.Tap("Btn_Games");
        Host.Tap("Btn_FlyingGame");
        Host.Wait(1.5f);
        Assert.Equal("FlyingTheme", Game.Sound("Manager_BGM"));
        // Game.Fly stops hopping once panel 5, the result, opens; the 3 s wait lets a round still
        // running end.
        Game.Fly(8);
        Host.Wait(3f);
        Assert.True(Game.Open(5));
        int passed = int.Parse(Game.Text("FlyResultCount"));
        // Any count of at least one passes, because the hops only aim at the gap. The best score
        // and the achievement counter must equal it.
        Assert.True(passed >= 1);
        Assert.Equal(passed, PlayerPrefs.GetInt("BestScore_Game01"));
        Assert.Equal(passed, PlayerPrefs.GetInt("Achieve_Cnt4"));
        Host.Tap("Btn_FlyHome");
        Host.Wait(1f);
        Assert.Null(Game.Find("Game01"));
        Assert.Equal("MainTheme", Game.Sound("Manager_BGM"));
    }

    [Fact]
    public void Fireworks_PayingLaunchesASoundingFireworkAndLocksShots()
    {
        Game.Start();
        Host.Tap("Btn_Fireworks");
        Assert.True(Game.Open(7));
        Host.Tap("Btn_FireRed");
        // A red firework costs 2 stars: 10 becomes 8.
        Assert.Equal("8", Game.Text("StarCount"));
        Host.Wait(0.6f);
        Assert.NotNull(Game.Find("FireworkRed(Clone)"));
        Assert.Equal("CameraToFireworks", Game.Clip("Main Camera"));
        // FireMenu is hidden while the firework plays and comes back with the CameraBack clip.
        Assert.Null(Game.Find("FireMenu"));
        Host.Wait(1.5f);
        string played = "";
        // Each channel keeps only its last clip, so the names are joined and the three sounds may
        // be spread over channels.
        foreach (AudioSource s in Manager_Instance<Manager_ParticleSound>.instance.as_channel)
            if (s.lastClip != null) played += s.lastClip.name;
        Assert.Contains("Shoot", played);
        Assert.Contains("Explosion", played);
        Assert.Contains("Crack", played);
        Host.Wait(1.5f);
        Assert.Equal("CameraBack", Game.Clip("Main Camera"));
        Assert.NotNull(Game.Find("FireMenu"));
        Host.Tap("Btn_FireClose");
        Host.Wait(0.5f);
        Assert.False(Game.Open(7));
    }

    [Fact]
    public void Voice_HearsSpeechAndRepeatsItAtHigherPitch()
    {
        Game.Start();
        Host.Tap("Btn_Voice");
        Assert.Equal("Please wait a seconds", Game.Text("RecordText"));
        // Recording mutes the background music, and closing the repeat panel puts it back at 1.
        Assert.Equal(0f, Game.Find("Manager_BGM").audio.volume);
        Host.Wait(1.1f);
        Assert.Equal("Talk Here", Game.Text("RecordText"));
        // At 44.1 kHz, 0.5 s is 22050 samples, so the whole clip is loud.
        Microphone.Hear(Game.Wav(22050, 0.5f));
        Host.Wait(0.6f);
        Assert.True(Game.Open(10));
        Assert.StartsWith("Hearing your voice.", Game.Text("HearingText"));
        Host.Wait(1f);
        Assert.True(Game.Open(11));
        Host.Tap("Btn_Repeat");
        AudioSource voice = Game.Find("VoiceRepeater").audio;
        Assert.True(voice.isPlaying);
        // The repeat plays the heard clip at pitch 1.25 while the owl runs its Talk clip; 1 s
        // later it is idle again.
        Assert.Equal(1.25f, voice.pitch);
        Assert.Equal("Talk", Game.Clip("Owl"));
        Host.Wait(1f);
        Assert.Equal("Idle", Game.Clip("Owl"));
        Host.Tap("Btn_RepeatClose");
        Host.Wait(0.5f);
        Assert.False(Game.Open(11));
        Assert.Equal(1f, Game.Find("Manager_BGM").audio.volume);
    }

    [Fact]
    public void Screenshot_WritesAPngOfTheWholeScreen()
    {
        Game.Start();
        string dir = "/storage/emulated/0/Pictures/TalkingOwl";
        foreach (int[] size in new[] { new[] { 720, 1280 }, new[] { 1080, 1920 } })
        {
            // The folder is emptied before each capture, so the only PNG is the new one.
            foreach (string file in Directory.GetFiles(dir)) File.Delete(file);
            Screen.SetResolution(size[0], size[1], true);
            Host.Tap("Btn_Capture");
            byte[] png = File.ReadAllBytes(Directory.GetFiles(dir, "*.png")[0]);
            // A PNG's 8-byte signature and the IHDR chunk's length and type come before its width
            // at byte 16 and its height at byte 20, both big-endian.
            Assert.Equal(size, new[] { BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) });
        }
    }

    [Fact]
    public void SideMenu_OpensClosesAndReachesTheSignInService()
    {
        Game.Start();
        Host.Tap("Btn_Menu");
        Assert.Equal("SliderOpen", Game.Clip("SideMenu"));
        Host.Tap("Btn_SignIn");
        Host.Tap("Btn_Achievements");
        Host.Tap("Btn_Leaderboards");
        Host.Tap("Btn_Menu");
        Assert.Equal("SliderClose", Game.Clip("SideMenu"));
        string log = Game.Log.ToString();
        Assert.Contains("[sign-in] signed in", log);
        Assert.Contains("[sign-in] achievements:", log);
        Assert.Contains("[sign-in] leaderboards:", log);
    }

    [Fact]
    public void StarShop_AdAddsStarsAndBillingAnswersUnpaid()
    {
        Game.Start();
        Host.Tap("Btn_Star");
        Assert.True(Game.Open(6));
        Host.Tap("Btn_VideoAd");
        // A finished ad adds 20 stars (10 to 30). A skipped one adds 5 (30 to 35), and an unpaid
        // pack adds none.
        Assert.Equal("30", Game.Text("StarCount"));
        UnityEngine.Advertisements.Advertisement.SetNextResult(UnityEngine.Advertisements.ShowResult.Skipped);
        Host.Tap("Btn_VideoAd");
        Assert.Equal("35", Game.Text("StarCount"));
        Host.Tap("Btn_Pack1");
        Assert.Contains("[billing] stars_300: not paid", Game.Log.ToString());
        Assert.Equal("35", Game.Text("StarCount"));
        Host.Tap("Btn_ShopClose");
        Host.Wait(0.5f);
        Assert.False(Game.Open(6));
    }

    [Fact]
    public void Quit_EscapeOpensThePopupAndQuitEndsTheRun()
    {
        Game.Start();
        Host.Key("escape");
        Assert.True(Game.Open(4));
        Host.Tap("Btn_QuitCancel");
        Host.Wait(0.5f);
        Assert.False(Game.Open(4));
        Host.Key("escape");
        // A second escape 0.1 s later closes the popup it opened.
        Host.Wait(0.1f);
        Host.Key("escape");
        Host.Wait(0.5f);
        Assert.False(Game.Open(4));
        Host.Key("escape");
        Host.Tap("Btn_Quit");
        // Application.Quit in the stub sets Engine.quit rather than leaving, so the test can read
        // it.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Name_TypedNameIsKeptShownAndLoadedOnTheNextLaunch()
    {
        Game.Start();
        Host.Tap("Btn_ChangeName");
        Host.Type("Hooty");
        Assert.Equal("Hooty", Game.Text("PlayerName"));
        Host.Tap("Btn_ChangeName");
        // A null entry closes the keyboard and keeps its text, so the name stays Hooty and the
        // button drops its keyboard.
        Host.Type(null);
        Host.Wait(0.1f);
        Assert.Null(Game.Find("Btn_ChangeName").GetComponent<Btn_ChangeName>().keyboard_this);
        Assert.Equal("Hooty", Game.Text("PlayerName"));
        // Launch rebuilds the scene without Fresh, so the saved prefs remain and the name is read
        // from them.
        Game.Launch();
        Assert.Equal("Hooty", Game.Text("PlayerName"));
    }

    [Fact]
    public void PageButton_OpensThePage()
    {
        Game.Start();
        Host.Tap("Btn_FaceBook");
        Assert.Contains("[url] https://www.facebook.com/examplestudio", Game.Log.ToString());
    }

    [Fact]
    public void Vibration_VibratesByDefault()
    {
        Game.Start();
        // With no saved setting, Vibe_Play vibrates, which the stub's Handheld.Vibrate shows as
        // "[vibrate]" in the log.
        Host.Send("Manager_Vibe", "Vibe_Play", null);
        Assert.Contains("[vibrate]", Game.Log.ToString());
    }

    [Fact]
    public void Music_ChangesBetweenTheMainScreenAndTheRopeGame()
    {
        Game.Start();
        Assert.Equal("MainTheme", Game.Sound("Manager_BGM"));
        Host.Tap("Btn_Games");
        Host.Tap("Btn_RopeGame");
        Host.Wait(1.5f);
        Assert.Equal("RopeTheme", Game.Sound("Manager_BGM"));
        Host.Tap("Btn_BackRope");
        // Leaving the game brings the main theme back at once, with no wait.
        Assert.Equal("MainTheme", Game.Sound("Manager_BGM"));
    }

    [Fact]
    public void Background_OffsetMovesAndReadyRopeTurns()
    {
        Game.Start();
        float before = Game.Find("Background").renderer.material.mainTextureOffset.x;
        Host.Wait(1f);
        Assert.True(Game.Find("Background").renderer.material.mainTextureOffset.x > before);
        Host.Tap("Btn_Games");
        Host.Tap("Btn_RopeGame");
        Host.Wait(1.5f);
        Quaternion a = Game.Find("ReadyRopeLine").transform.rotation;
        Host.Wait(0.1f);
        // The ready-screen rope turns, so its rotation changes within 0.1 s.
        Assert.NotEqual(a.x, Game.Find("ReadyRopeLine").transform.rotation.x);
    }

    [Fact]
    public void LocalData_WritesTheStarFileAndReadsItBack()
    {
        Game.Fresh();
        Engine.Clear();
        // The component runs alone here, on a bare object outside the scene, and Engine.Load
        // starts it. With no star file it holds 0.
        Manager_LocalData data = new GameObject("LocalData").AddComponent<Manager_LocalData>();
        Engine.Load();
        Assert.Equal(0, data.n_star);
        data.SaveData(7);
        Assert.Equal(7, data.LoadData());
    }

    [Fact]
    public void Nullable_TestsAsACondition()
    {
        Nullable some = new Nullable(), none = null;
        // A Nullable instance counts as true in a condition and a null reference as false.
        Assert.True(some ? true : false);
        Assert.False(none ? true : false);
    }
}
