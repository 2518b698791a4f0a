// Stand-in for the Unity engine (not Unity itself): input, time, screen, application, saved preferences, randomness and a flat ground to cast rays on.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Backspace = 8,
        Escape = 27,
    }

    public static class Input
    {
        public static bool GetButton(string buttonName) => Engine.held.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed unless the host sets it, whereas Unity reports the real window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
        public static bool lockCursor;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            // This only records the name, and no scene is unloaded or loaded, unlike Unity.
            Engine.levelLoaded = name;
        }

        public static void Quit()
        {
            Engine.quitAsked = true;
        }

        public static void OpenURL(string url)
        {
            Engine.urlOpened = url;
        }
    }

    /// <summary>Kept in memory for the run; a missing key reads as 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;

        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => source.Next(min, max);

        /// <summary>
        /// This never returns max, which Unity's float Range can return.
        /// </summary>
        public static float Range(float min, float max) => min + source.NextSingle() * (max - min);
    }

    public struct RaycastHit
    {
        public float distance;
    }

    /// <summary>The only collider is flat ground at height 0.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float down = -direction.y / direction.magnitude;
            if (origin.y < 0 || down <= 0)
            {
                return false;
            }
            hitInfo.distance = origin.y / down;
            return hitInfo.distance <= maxDistance;
        }
    }
}

namespace UnityEngine.UI
{
}

namespace UnityEngine.SocialPlatforms
{
}
