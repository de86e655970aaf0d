// Stand-in for the Unity engine (not Unity's code): UI, text, scene loading and the value
// conversion the game's scripts call, and the buttons and sliders the start clicks and slides.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        public Sprite sprite;
    }

    public class Button : Component
    {
        public Action onClick;
    }

    public class Slider : Component
    {
        public Action onValueChanged;
        private float current;

        public float value
        {
            get => current;
            set
            {
                float next = Math.Clamp(value, 0f, 1f);
                if (next != current)
                {
                    current = next;
                    onValueChanged?.Invoke();
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }
    }
}

namespace Unity.VisualScripting
{
    public static class ConversionUtility
    {
        // A fractional number converts by dropping its fraction.
        public static T ConvertTo<T>(object value)
        {
            return (T)Convert.ChangeType(value is float number ? MathF.Truncate(number) : value, typeof(T));
        }
    }
}
