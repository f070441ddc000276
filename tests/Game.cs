// Drives the example's scene as a player would, with a clean phone for each test.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public const string StarFile = "/storage/sdcard0/TalkingOwl/TalkingOwls_data.dat";
    static readonly string Prefs = Path.Combine(Path.GetTempPath(), "owl-test-prefs.json");
    public static StringWriter Log = new StringWriter();

    /// <summary>A phone with no saved data, as one that has never run the game: no prefs, in the file
    /// or in memory, and no star folder; the star file holds stars when given. Its microphone takes
    /// any rate.</summary>
    public static void Fresh(int stars = -1)
    {
        Environment.SetEnvironmentVariable("OWL_PREFS", Prefs);
        File.Delete(Prefs);
        if (Directory.Exists(Path.GetDirectoryName(StarFile))) Directory.Delete(Path.GetDirectoryName(StarFile), true);
        Engine.Clear();
        Microphone.minFrequency = Microphone.maxFrequency = 0;
        if (stars >= 0) SaveStars(stars);
        UnityEngine.Random.seed = 1;
        Log = new StringWriter();
        Console.SetOut(Log);
    }

    public static void SaveStars(int stars)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(StarFile));
        File.WriteAllBytes(StarFile, BitConverter.GetBytes(stars));
    }

    public static int SavedStars() { return BitConverter.ToInt32(File.ReadAllBytes(StarFile), 0); }

    /// <summary>Launches and waits for the main screen, the premium popup still open.</summary>
    public static void Launch()
    {
        Scene.Build();
        Host.Wait(3.2f);
    }

    /// <summary>A fresh launch on the main screen, the premium popup closed.</summary>
    public static void Start(int stars = -1)
    {
        Fresh(stars);
        Launch();
        Host.Tap("Btn_PremiumClose");
        Host.Wait(0.5f);
    }

    public static GameObject Find(string name) { return Engine.Find(name); }
    public static string Text(string name) { return Find(name).GetComponent<TextMesh>().text; }
    public static bool Open(int panel) { return Manager_Instance<Manager_Panel>.instance.obj_panel[panel].activeSelf; }
    public static string Clip(string name) { return Find(name).GetComponent<Animation>().lastClip.name; }
    public static string Sound(string name) { return Find(name).GetComponent<AudioSource>().lastClip.name; }
    public static Manager_Character Owl { get { return Manager_Instance<Manager_Character>.instance; } }

    /// <summary>A 44.1 kHz 16-bit mono WAV: loud samples of 0.5, then silence.</summary>
    public static string Wav(int loud, float seconds)
    {
        string path = Path.Combine(Path.GetTempPath(), "owl-test-" + loud + ".wav");
        int n = (int)(44100 * seconds);
        MemoryStream m = new MemoryStream();
        BinaryWriter w = new BinaryWriter(m);
        w.Write("RIFF".ToCharArray()); w.Write(36 + 2 * n); w.Write("WAVEfmt ".ToCharArray());
        w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(44100); w.Write(88200); w.Write((short)2); w.Write((short)16);
        w.Write("data".ToCharArray()); w.Write(2 * n);
        for (int i = 0; i < n; i++) w.Write((short)(i < loud ? 16384 : 0));
        File.WriteAllBytes(path, m.ToArray());
        return path;
    }

    /// <summary>In the flying game after its start tap: hops that keep the owl in the obstacles' gap,
    /// until the result shows.</summary>
    public static void Fly(int hops)
    {
        Host.Tap("FlyArea");
        Host.Wait(1f);
        Host.Tap("FlyArea");
        Host.Wait(0.22f);
        for (int i = 0; i < hops && !Open(5); i++) { Host.Tap("FlyArea"); Host.Wait(0.88f); }
    }

    /// <summary>In the rope game after GO: taps the jump once a turn, timed from where the rope is on
    /// its circle and how fast it turns, so that the lift peaks as the rope passes under the owl;
    /// returns the times the turns were counted.</summary>
    public static List<float> JumpRope(int turns)
    {
        List<float> counted = new List<float>();
        Transform rope = Find("RopeCollider").transform;
        float before = 0;
        int jumps = 0;
        while (counted.Count < turns && !Open(3))
        {
            Vector3 r = rope.position - rope.parent.position;
            float angle = ((float)(Math.Atan2(r.z, r.y) * 180 / Math.PI) + 360) % 360, speed = (angle - before + 360) % 360 / Host.Step;
            before = angle;
            if (jumps == counted.Count && angle < 180 && speed > 0 && (180 - angle) / speed < 0.27f) { Host.Tap("Btn_Game00Jump"); jumps++; }
            else Host.Wait(Host.Step);
            if (Text("RopeCount") != counted.Count.ToString()) counted.Add(Time.time);
        }
        return counted;
    }
}
