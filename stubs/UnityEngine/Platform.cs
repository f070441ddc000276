// Stand-in for the engine's platform services: saved preferences, the phone's keyboard,
// vibration, URLs, quitting, permissions and the console. Each prints what a phone would do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Kept in a JSON file: $OWL_PREFS, else playerprefs.json in the current folder.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> prefs;
        static string Path { get { return Environment.GetEnvironmentVariable("OWL_PREFS") ?? "playerprefs.json"; } }

        internal static void Reload() { prefs = null; }
        static Dictionary<string, JsonElement> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(Path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path)) : new Dictionary<string, JsonElement>();
                return prefs;
            }
        }
        static void Set(string key, object value)
        {
            Prefs[key] = JsonSerializer.SerializeToElement(value);
            File.WriteAllText(Path, JsonSerializer.Serialize(prefs));
        }

        public static int GetInt(string key)
        {
            JsonElement v;
            return Prefs.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : 0;
        }
        public static string GetString(string key)
        {
            JsonElement v;
            return Prefs.TryGetValue(key, out v) && v.ValueKind == JsonValueKind.String ? v.GetString() : "";
        }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }

        /// <summary>Every saved key and value, for the host's display.</summary>
        public static IEnumerable<KeyValuePair<string, JsonElement>> All { get { return Prefs; } }
    }

    public class TouchScreenKeyboard
    {
        internal static TouchScreenKeyboard current;
        public string text;
        public bool done { get; private set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default,
            bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
        {
            Debug.Log("[keyboard] open: " + text + (textPlaceholder == "" ? "" : " placeholder " + textPlaceholder));
            return current = new TouchScreenKeyboard { text = text };
        }

        /// <summary>The host types text into the open keyboard, or leaves its text when null, and closes it;
        /// false when none is open.</summary>
        public static bool Finish(string typed)
        {
            if (current == null) return false;
            if (typed != null) current.text = typed;
            current.done = true;
            current = null;
            return true;
        }
    }

    public enum TouchScreenKeyboardType { Default }

    public enum UserAuthorization { WebCam = 1, Microphone = 2 }

    public static class Application
    {
        public static void OpenURL(string url) { Debug.Log("[url] " + url); }
        public static void Quit() { Debug.Log("[quit]"); Engine.quit = true; }
        public static bool HasUserAuthorization(UserAuthorization mode) { return true; }
    }

    public static class Handheld
    {
        public static void Vibrate() { Debug.Log("[vibrate]"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}
