// Stand-in for the Unity engine's value types (Vector2, Vector3, Rect, Color) and the small
// static services the scripts call (Input, Screen, Camera, Debug, Random, Application).
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0.0f);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public float xMin { get { return x; } }
        public float xMax { get { return x + width; } }
        public float yMin { get { return y; } }
        public float yMax { get { return y + height; } }

        public Vector2 center
        {
            get { return new Vector2(x + width / 2.0f, y + height / 2.0f); }
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    // The host sets the pointer each frame; press and release last one frame.
    public static class Input
    {
        static bool held, down, up;

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only button 0 ever reports a press in this stub; Unity also answers buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && down;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && held;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && up;
        }

        public static void SetMouse(Vector3 screenPosition, bool pressed)
        {
            down = pressed && !held;
            up = !pressed && held;
            held = pressed;
            mousePosition = screenPosition;
        }

        internal static void EndFrame()
        {
            down = false;
            up = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here and 640 by 960 until changed; in Unity these are read-only and report the
        /// real display.
        /// </summary>
        public static int width { get; set; } = 640;
        public static int height { get; set; } = 960;
    }

    // An orthographic camera: world units per screen pixel = 2 * orthographicSize / Screen.height.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Starts at 480 here, where Unity's default is 5.
        /// </summary>
        public float orthographicSize { get; set; } = 480.0f;

        public static Camera main
        {
            // Any Camera found counts here; Unity looks for an enabled camera tagged MainCamera.
            get { return (Camera)FindObjectOfType(typeof(Camera)); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2.0f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2.0f) * unit, c.y + (p.y - Screen.height / 2.0f) * unit, p.z + c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = 2.0f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2.0f + (p.x - c.x) / unit, Screen.height / 2.0f + (p.y - c.y) / unit, p.z - c.z);
        }
    }

    // The developer console: written to standard error, apart from what the player sees.
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine("[log] " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("[error] " + message);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max excluded
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public enum RuntimePlatform
    {
        OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer,
        Android, LinuxPlayer
    }

    public enum SystemLanguage
    {
        Chinese, English, Japanese, Unknown
    }

    public static class Application
    {
        // The scene last asked for, so the host can stop there.
        public static string levelRequested { get; internal set; }

        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows())
                {
                    return RuntimePlatform.WindowsPlayer;
                }
                return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Languages beyond these three give Unknown here, while Unity names many more.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "en": return SystemLanguage.English;
                    case "ja": return SystemLanguage.Japanese;
                    case "zh": return SystemLanguage.Chinese;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void LoadLevel(string name)
        {
            // Only records and prints the name; unlike Unity, no scene is loaded.
            levelRequested = name;
            Console.WriteLine("[scene] load " + name);
        }

        public static void OpenURL(string url)
        {
            // Prints the address instead of opening it.
            Console.WriteLine("[url] open " + url);
        }
    }
}
