// Stand-in for the Unity engine (not Unity's code): time, input, randomness, screen, values and
// the art, sound and camera components the game's scripts call.
using System.Globalization;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        A,
        D,
        E,
        R,
        S,
        W,
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
        /// <summary>
        /// Same as deltaTime here, unlike Unity, where fixedDeltaTime is the separate fixed-update
        /// step.
        /// </summary>
        public static float fixedDeltaTime => Engine.FrameTime;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.IsDown(key);
        }
    }

    public static class Random
    {
        // The upper bound is left out.
        public static int Range(int minInclusive, int maxExclusive)
        {
            return Engine.random.Next(minInclusive, maxExclusive);
        }

        // Both ends can come out.
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * (Engine.random.Next(16777217) / 16777216f);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here, unlike Unity, which reports the actual screen.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class Application
    {
        public static void Quit()
        {
            // Here the program keeps running, unlike Unity, where Quit closes a built player.
            Engine.QuitRequested = true;
            Engine.Events.Add("quit");
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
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

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }

    public class Camera : Component
    {
        public float orthographicSize;

        /// <summary>
        /// Takes the first active object with any Camera, unlike Unity, which wants an enabled
        /// camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Objects.Find(go => go.activeInHierarchy && go.GetComponent<Camera>() != null)?.GetComponent<Camera>();
    }

    public class Animation : Component
    {
        public void Play(string animation)
        {
            // Only logs here, where Unity would start the clip.
            Engine.Events.Add("animation " + animation + " on " + gameObject.name);
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    // Records what it plays; a playing source tells of a change of its volume.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake;
        private float level = 1f;
        private double startedAt = double.NaN;

        public float volume
        {
            get => level;
            set
            {
                if (isPlaying && value != level)
                {
                    Engine.Events.Add("volume set: " + Describe(value));
                }
                level = value;
            }
        }

        public bool isPlaying => clip != null && (loop ? startedAt <= Engine.Now : Engine.Now < startedAt + clip.length);

        public void Play()
        {
            startedAt = Engine.Now;
            Engine.Events.Add("sound " + Describe(level));
        }

        public string Describe(float atVolume)
        {
            return clip.name + " volume " + atVolume.ToString("0.##", CultureInfo.InvariantCulture) + (loop ? " looping" : "") + " on " + gameObject.name;
        }

        internal override void OnAwake()
        {
            if (playOnAwake)
            {
                Play();
            }
        }
    }
}
