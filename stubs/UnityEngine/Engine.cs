// Stand-in for the Unity engine's host (not Unity itself): the part a run drives. It steps frames, holds the player's
// input, and keeps what the last OnGUI pass drew and what Application was asked.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>One thing an OnGUI pass drew: a label's or button's text, or a texture.</summary>
    public record Drawn(string text, Rect rect, Texture texture, Color color);

    public static class Engine
    {
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool clicked;
        internal static float clickX, clickY;

        public static readonly List<Drawn> drawn = new List<Drawn>();
        public static string levelLoaded, urlOpened;
        public static bool quitAsked;

        /// <summary>Awake and Start once for each new script, then Update, then OnGUI, for every script not destroyed.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            List<MonoBehaviour> fresh = scripts.FindAll(s => !started.Contains(s));
            started.UnionWith(fresh);
            fresh.ForEach(s => Call(s, "Awake"));
            fresh.ForEach(s => Call(s, "Start"));
            scripts.ForEach(s => Call(s, "Update"));
            drawn.Clear();
            scripts.ForEach(s => Call(s, "OnGUI"));
            keysDown.Clear();
            clicked = false;
            scripts.RemoveAll(IsDestroyed);
        }

        /// <summary>Steps frames of deltaTime until the given seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.05f)
        {
            for (float t = 0; t < seconds; t += deltaTime)
            {
                Step(deltaTime);
            }
        }

        public static void Hold(string buttonName, bool down)
        {
            if (down) held.Add(buttonName); else held.Remove(buttonName);
        }

        /// <summary>A key pressed for the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keysDown.Add(key);
        }

        /// <summary>A click at a screen point (GUI coordinates), answered in the next OnGUI pass.</summary>
        public static void Click(float x, float y)
        {
            clicked = true;
            clickX = x;
            clickY = y;
        }

        public static bool IsDestroyed(Object obj)
        {
            return obj.destroyed || (obj is Component c && c.gameObject.destroyed);
        }

        /// <summary>Gives each unassigned public field of a script a blank placeholder.</summary>
        public static void Fill(MonoBehaviour script)
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(script) is Array array)
                {
                    for (int i = 0; i < array.Length; i++)
                    {
                        array.SetValue(array.GetValue(i) ?? Blank(field.FieldType.GetElementType()), i);
                    }
                }
                else if (field.GetValue(script) == null)
                {
                    field.SetValue(script, Blank(field.FieldType));
                }
            }
        }

        static object Blank(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type))
            {
                return type.GetConstructor(Type.EmptyTypes)?.Invoke(null);
            }
            GameObject gameObject = new GameObject();
            Component component = type == typeof(Transform) ? gameObject.transform : gameObject.AddComponent(type);
            if (gameObject.GetComponent<Renderer>() == null)
            {
                gameObject.AddComponent<Renderer>();
            }
            if (component is MonoBehaviour script)
            {
                Fill(script);
            }
            return component;
        }

        /// <summary>Ends the scene as loading a new one would (OnDestroy for each started script), then forgets every
        /// object, input, drawing and request; saved preferences stay.</summary>
        public static void Reset()
        {
            foreach (MonoBehaviour script in started)
            {
                Call(script, "OnDestroy");
            }
            scripts.Clear();
            started.Clear();
            held.Clear();
            keysDown.Clear();
            clicked = false;
            drawn.Clear();
            levelLoaded = urlOpened = null;
            quitAsked = false;
            GUI.color = Color.white;
            GUI.skin = new GUISkin();
            Time.deltaTime = 0;
            Screen.width = 1280;
            Screen.height = 720;
            Screen.lockCursor = false;
            Cursor.visible = true;
        }

        internal static void Draw(string text, Rect rect, Texture texture, Color color)
        {
            drawn.Add(new Drawn(text, rect, texture, color));
        }

        internal static bool ClickIn(Rect rect)
        {
            return clicked && clickX >= rect.x && clickX <= rect.x + rect.width && clickY >= rect.y && clickY <= rect.y + rect.height;
        }

        static void Call(MonoBehaviour script, string methodName)
        {
            if (script.enabled && !IsDestroyed(script))
            {
                script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
            }
        }
    }
}
