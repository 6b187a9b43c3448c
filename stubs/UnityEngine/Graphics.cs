// Stand-in for the Unity engine's 2D graphics and assets: Sprite, SpriteRenderer, UI Image,
// RectTransform, Animator and Resources. Nothing is drawn; sizes, colours and names are kept.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        // For the host: a blank sprite of that size (1 pixel = 1 world unit).
        public static Sprite Create(string name, float width, float height)
        {
            Sprite s = new Sprite();
            s.name = name;
            s.rect = new Rect(0.0f, 0.0f, width, height);
            return s;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta { get; set; }
    }

    // Plays a clip by state name and sends each of its animation events to the object when the
    // clip's time reaches it.
    public class Animator : Behaviour
    {
        class Clip
        {
            public float length;
            public readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
        }

        readonly Dictionary<string, Clip> clips = new Dictionary<string, Clip>();
        Clip playing;
        float clipTime;
        int nextEvent;

        // For the host: a clip of that length with an event (method name) at the given time.
        public void AddClip(string state, float length, float eventTime, string eventName)
        {
            Clip clip;
            if (!clips.TryGetValue(state, out clip))
            {
                clip = new Clip();
                clips[state] = clip;
            }
            clip.length = length;
            clip.events.Add(new KeyValuePair<float, string>(eventTime, eventName));
            clip.events.Sort((a, b) => a.Key.CompareTo(b.Key));
        }

        public void Play(string stateName)
        {
            clips.TryGetValue(stateName, out playing);
            clipTime = 0.0f;
            nextEvent = 0;
            Console.WriteLine("[animation] play " + stateName);
        }

        internal override void Tick()
        {
            if (playing == null)
            {
                return;
            }
            clipTime += Time.deltaTime;
            Clip clip = playing;
            while (playing == clip && nextEvent < clip.events.Count && clip.events[nextEvent].Key <= clipTime)
            {
                gameObject.SendMessage(clip.events[nextEvent++].Value);
            }
            if (playing == clip && clipTime >= clip.length)
            {
                playing = null;
            }
        }
    }

    // Loads the placeholder files under the Resources folder beside the program: PNGs as sprites,
    // WAVs as audio clips.
    public static class Resources
    {
        static string Root
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
        }

        public static T Load<T>(string path) where T : Object
        {
            T[] all = LoadAll<T>(path);
            return all.Length > 0 ? all[0] : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string file = Path.Combine(Root, path);
            string name = Path.GetFileName(path);
            if (typeof(T) == typeof(Sprite) && File.Exists(file + ".png"))
            {
                // Width and height are the big-endian ints at bytes 16 and 20 of a PNG.
                byte[] png = File.ReadAllBytes(file + ".png");
                return new T[] { (T)(Object)Sprite.Create(name, BigEndian(png, 16), BigEndian(png, 20)) };
            }
            if (typeof(T) == typeof(AudioClip) && File.Exists(file + ".wav"))
            {
                AudioClip clip = new AudioClip();
                clip.name = name;
                return new T[] { (T)(Object)clip };
            }
            return new T[0];
        }

        static int BigEndian(byte[] b, int i)
        {
            return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3];
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }
    }
}
