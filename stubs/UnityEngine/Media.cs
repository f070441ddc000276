// Stand-in for the engine's renderers, textures, text, lights, particles, animation and sound.
// Nothing is drawn or heard: each keeps the state the scripts set and read, and time moves it on.
// Animation moves objects only by the position curves a clip is given.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object { }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Texture
    {
        public int width, height;
        byte[] pixels;
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height;
            pixels = new byte[width * height * 3];
        }
        // There is no renderer, so the screen reads as blank (black).
        public void ReadPixels(Rect source, int destX, int destY) { Array.Clear(pixels, 0, pixels.Length); }
        public void Apply() { }
        public byte[] EncodeToPNG()
        {
            MemoryStream s = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlue, s);
            return s.ToArray();
        }
    }

    public class Material
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;
        public Texture mainTexture;
        /// <summary>
        /// Only the _MainTex property is kept in this stub and any other name is ignored, unlike
        /// Unity, which sets the named property.
        /// </summary>
        public void SetTexture(string propertyName, Texture texture) { if (propertyName == "_MainTex") mainTexture = texture; }
        internal Material Copy() { return (Material)MemberwiseClone(); }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public float lifetime, startLifetime;
            public Vector3 position;
        }

        public Color startColor = Color.white;
        public float startLifetime = 1;
        public float emissionRate = 10;
        List<Particle> particles = new List<Particle>();
        float pending;

        public int particleCount { get { return particles.Count; } }
        public int GetParticles(Particle[] buffer)
        {
            int n = Math.Min(buffer.Length, particles.Count);
            particles.CopyTo(0, buffer, 0, n);
            return n;
        }
        internal void Clear() { particles.Clear(); pending = 0; }

        // Ages the particles, drops the dead, then emits; a new particle has lived half a frame.
        internal void Advance(float dt)
        {
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                Particle p = particles[i];
                p.lifetime -= dt;
                if (p.lifetime <= 0) particles.RemoveAt(i); else particles[i] = p;
            }
            for (pending += emissionRate * dt; pending >= 1; pending--)
                particles.Add(new Particle { lifetime = startLifetime - dt / 2, startLifetime = startLifetime, position = transform.position });
        }
    }

    public class AnimationEvent
    {
        public string functionName;
        public float time;
        public int intParameter;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    /// <summary>Straight lines between keys, in time order; before the first key and after the last, their value.</summary>
    public class AnimationCurve
    {
        Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        internal float Evaluate(float time)
        {
            int i = 0;
            while (i < keys.Length && keys[i].time < time) i++;
            // An empty curve throws here on keys[0], unlike Unity, whose Evaluate gives 0 for a
            // curve with no keys; between keys this stub draws straight lines, where Unity follows
            // each key's tangents.
            if (i == 0) return keys[0].value;
            if (i == keys.Length) return keys[i - 1].value;
            Keyframe a = keys[i - 1], b = keys[i];
            return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
        }
    }

    public class AnimationClip : Object
    {
        public float length;
        List<AnimationEvent> list = new List<AnimationEvent>();
        internal List<KeyValuePair<string, AnimationCurve>> curves = new List<KeyValuePair<string, AnimationCurve>>();
        public AnimationEvent[] events { get { return list.ToArray(); } }
        public void AddEvent(AnimationEvent e) { list.Add(e); list.Sort((a, b) => a.time.CompareTo(b.time)); }

        /// <summary>A curve for a property of the object at relativePath ("" is the Animation's own); only a transform's localPosition.y.</summary>
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            if (type != typeof(Transform) || propertyName != "localPosition.y") throw new NotSupportedException(type.Name + "." + propertyName);
            curves.Add(new KeyValuePair<string, AnimationCurve>(relativePath, curve));
        }
    }

    /// <summary>Plays clips by time: each frame sets their curves' properties, then sends their events to its own GameObject.</summary>
    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public List<AnimationClip> clips = new List<AnimationClip>();
        AnimationClip playing;
        float time;
        int played;

        /// <summary>The clip played last, for the host's display.</summary>
        public AnimationClip lastClip { get; private set; }

        /// <summary>
        /// newName is ignored, and CrossFade looks a clip up by its own name, so a clip added under
        /// another name cannot be found by that name; Unity registers it under newName.
        /// </summary>
        public void AddClip(AnimationClip c, string newName) { clips.Add(c); }
        public bool Play() { return Start(clip); }
        /// <summary>
        /// The switch happens at once here, with no blend, unlike Unity, where CrossFade fades over
        /// 0.3 seconds by default.
        /// </summary>
        public void CrossFade(string animation) { Start(clips.Find(c => c.name == animation)); }

        bool Start(AnimationClip c)
        {
            if (c == null) return false;
            lastClip = c;
            if (playing == c) return true;
            playing = c;
            time = -1e-6f;
            played++;
            return true;
        }

        internal void AutoPlay() { playing = null; if (playAutomatically) Play(); }

        internal void Advance(float dt)
        {
            if (playing == null) return;
            AnimationClip c = playing;
            int run = played;
            float from = time;
            time += dt;
            foreach (KeyValuePair<string, AnimationCurve> k in c.curves)
            {
                Transform t = transform;
                if (k.Key != "") foreach (string part in k.Key.Split('/')) t = t == null ? null : t.children.Find(d => d.name == part);
                if (t != null) t.localPosition = new Vector3(t.localPosition.x, k.Value.Evaluate(time), t.localPosition.z);
            }
            foreach (AnimationEvent e in c.events)
            {
                if (e.time <= from || e.time > time) continue;
                gameObject.SendMessage(e.functionName, e.intParameter);
                if (played != run || destroyed) return;
            }
            if (time >= c.length) playing = null;
        }
    }

    public enum AudioRolloffMode { Logarithmic, Linear }

    public class AudioClip : Object
    {
        public int samples, channels, frequency;
        internal float[] data;
        public float length { get { return frequency == 0 ? 0 : (float)samples / frequency; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        }
        public bool SetData(float[] d, int offsetSamples)
        {
            for (int i = 0; i < d.Length && data.Length > 0; i++) data[(offsetSamples + i) % data.Length] = d[i];
            return true;
        }
        public bool GetData(float[] d, int offsetSamples)
        {
            for (int i = 0; i < d.Length && data.Length > 0; i++) d[i] = data[(offsetSamples + i) % data.Length];
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public AudioRolloffMode rolloffMode;
        public bool playOnAwake = true;
        AudioClip playing;
        float started;

        /// <summary>The clip played last, by Play or PlayOneShot, for the host's display.</summary>
        public AudioClip lastClip { get; private set; }

        public void Play() { playing = lastClip = clip; started = Time.time; }
        public void Stop() { playing = null; }
        public void PlayOneShot(AudioClip c) { lastClip = c; }
        float Played { get { return (Time.time - started) * pitch; } }
        public bool isPlaying { get { return playing != null && Played < playing.length; } }
        public int timeSamples
        {
            get { return playing == null ? 0 : Math.Min(playing.samples, (int)(Played * playing.frequency)); }
        }
    }

    /// <summary>A microphone filled, as frames pass, from sound the host hands it; silence otherwise.</summary>
    public static class Microphone
    {
        static AudioClip clip;
        static int position;
        static double due;
        static Queue<float> heard = new Queue<float>();

        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false, false);
            position = 0;
            return clip;
        }
        public static void End(string deviceName) { clip = null; }
        public static int GetPosition(string deviceName) { return position; }
        /// <summary>The rates the device takes, as the host sets them; zero for both, as at first, takes any.</summary>
        public static int minFrequency, maxFrequency;
        public static void GetDeviceCaps(string deviceName, out int minFreq, out int maxFreq) { minFreq = minFrequency; maxFreq = maxFrequency; }

        internal static void Reset() { clip = null; heard.Clear(); due = 0; }

        internal static void Advance(float dt)
        {
            if (clip == null) return;
            for (due += dt * clip.frequency; due >= 1; due--)
            {
                clip.data[position] = heard.Count > 0 ? heard.Dequeue() : 0f;
                // Recording wraps to the clip's start even when Start was given loop false, unlike
                // Unity, which stops recording once a non-looping clip is full.
                position = (position + 1) % clip.data.Length;
            }
        }

        /// <summary>Queues a 16-bit PCM WAV file for the microphone to hear.</summary>
        public static void Hear(string wavPath)
        {
            byte[] b = File.ReadAllBytes(wavPath);
            int channels = 1, rate = 44100, bits = 16;
            for (int i = 12; i + 8 <= b.Length;)
            {
                string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
                int size = BitConverter.ToInt32(b, i + 4);
                if (id == "fmt ")
                {
                    channels = BitConverter.ToInt16(b, i + 10);
                    rate = BitConverter.ToInt32(b, i + 12);
                    bits = BitConverter.ToInt16(b, i + 22);
                }
                else if (id == "data")
                {
                    if (bits != 16) throw new InvalidDataException("not 16-bit PCM: " + wavPath);
                    int frames = Math.Min(size, b.Length - i - 8) / (2 * channels);
                    int target = clip != null ? clip.frequency : 44100;
                    for (long k = 0; k < (long)frames * target / rate; k++)
                        heard.Enqueue(BitConverter.ToInt16(b, i + 8 + (int)(k * rate / target) * 2 * channels) / 32768f);
                    return;
                }
                i += 8 + size + (size & 1);
            }
            throw new InvalidDataException("no data chunk: " + wavPath);
        }
    }
}
