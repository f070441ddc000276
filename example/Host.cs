// The host: plays the engine's part for the scene of Scene.cs, one command at a time, as a
// player and the phone would give them (taps, keys, time, typed text, microphone sound).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Host
{
    public const float Step = 1f / 60f;

    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / Step); i > 0 && !Engine.quit; i--) Engine.Step(Step);
    }

    public static void Tap(float x, float y)
    {
        Engine.Press(x, y); Engine.Step(Step);
        Engine.Release(x, y); Engine.Step(Step);
    }

    public static void Tap(string name)
    {
        Vector3 p = Camera.main.WorldToScreenPoint(Need(name).transform.position);
        Tap(p.x, p.y);
    }

    public static void Key(string name) { Engine.Key(name); Engine.Step(Step); }

    public static void Type(string text)
    {
        if (!TouchScreenKeyboard.Finish(text)) throw new InvalidOperationException("no keyboard is open");
        Engine.Step(Step);
    }

    public static void Send(string name, string method, string arg)
    {
        int n; bool b;
        object value = arg == null ? null : int.TryParse(arg, out n) ? (object)n : bool.TryParse(arg, out b) ? (object)b : arg;
        Need(name).SendMessage(method, value);
    }

    static GameObject Need(string name)
    {
        GameObject g = Engine.Find(name);
        if (g == null) throw new InvalidOperationException("no active object named " + name);
        return g;
    }

    // Where an object is and its box; for an obstacle, also the gap between its two parts.
    static string Where(GameObject g)
    {
        Vector3 p = g.transform.position, s = g.GetComponent<BoxCollider>().size;
        string line = string.Format(CultureInfo.InvariantCulture, "at {0}: {1:0} {2:0} {3:0} box {4:0}x{5:0}x{6:0}", g.name, p.x, p.y, p.z, s.x, s.y, s.z);
        Movement_Obs o = g.GetComponent<Movement_Obs>();
        if (o != null)
            line += string.Format(CultureInfo.InvariantCulture, " gap y {0:0} to {1:0}", o.obj_bot.transform.position.y + o.obj_bot.GetComponent<BoxCollider>().size.y / 2,
                o.obj_top.transform.position.y - o.obj_top.GetComponent<BoxCollider>().size.y / 2);
        return line;
    }

    /// <summary>What a player would see and hear, and what the phone keeps; in a game, where things are.</summary>
    public static string Show()
    {
        List<string> lines = new List<string>();
        lines.Add(string.Format(CultureInfo.InvariantCulture, "time {0:0.00}", Time.time));
        List<string> open = new List<string>();
        GameObject[] panels = Manager_Instance<Manager_Panel>.instance.obj_panel;
        for (int i = 0; i < panels.Length; i++) if (panels[i] != null && panels[i].activeSelf) open.Add(i + " " + panels[i].name);
        lines.Add("panels: " + string.Join(", ", open));
        lines.Add("owl: " + Manager_Instance<Manager_Character>.instance.stat);
        bool inGame = Array.Exists(Manager_Instance<Manager_Character>.instance.obj_needgame, n => n.activeSelf);
        foreach (GameObject g in Engine.All)
        {
            if (!g.activeInHierarchy) continue;
            TextMesh t = g.GetComponent<TextMesh>();
            Animation a = g.GetComponent<Animation>();
            AudioSource s = g.GetComponent<AudioSource>();
            ParticleSystem p = g.GetComponent<ParticleSystem>();
            if (p != null) lines.Add("particles " + g.transform.parent.name + "/" + g.name + ": " + p.startColor);
            if (t != null) lines.Add("text " + g.name + ": " + t.text);
            if (a != null && a.lastClip != null) lines.Add("animation " + g.name + ": " + a.lastClip.name);
            if (s != null && s.lastClip != null)
                lines.Add(string.Format(CultureInfo.InvariantCulture, "audio {0}: {1} volume {2:0.##} pitch {3:0.##}", g.name, s.lastClip.name, s.volume, s.pitch));
            if (inGame && (g.tag == "Tag_Owl" || g.GetComponent<Check_RopeCol>() != null || g.GetComponent<Movement_Obs>() != null
                || g.GetComponent<Check_StarClick>() != null || g.GetComponent<Check_StarCol>() != null)) lines.Add(Where(g));
        }
        foreach (KeyValuePair<string, System.Text.Json.JsonElement> p in PlayerPrefs.All) lines.Add("pref " + p.Key + " = " + p.Value);
        return string.Join(Environment.NewLine, lines);
    }

    /// <summary>Runs one command line; returns false when the run should end.</summary>
    public static bool Do(string line)
    {
        string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return true;
        string rest = w.Length > 1 ? w[1] : "";
        string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x, y;
        try
        {
            switch (w[0])
            {
                case "tap":
                    if (args.Length == 2 && float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                        && float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) Tap(x, y);
                    else Tap(rest);
                    break;
                case "key": Key(rest); break;
                case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                case "type": Type(rest); break;
                case "done": Type(null); break;
                case "say": Microphone.Hear(rest); break;
                case "send": Send(args[0], args[1], args.Length > 2 ? args[2] : null); break;
                case "show": Console.WriteLine(Show()); break;
                case "quit": return false;
                default: Console.WriteLine("error: unknown command " + w[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }
        return !Engine.quit;
    }
}
