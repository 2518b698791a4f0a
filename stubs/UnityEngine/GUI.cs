// Stand-in for the Unity engine (not Unity itself): immediate-mode GUI calls draw nothing; the host records them and answers its click.
namespace UnityEngine
{
    public enum ScaleMode
    {
        StretchToFill,
        ScaleToFit,
    }

    public static class GUI
    {
        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();

        public static void Label(Rect position, string text)
        {
            Engine.Draw(text, position, null, skin.label.normal.textColor);
        }

        /// <summary>
        /// This returns true in the frame whose OnGUI finds the host's click inside the rect, with
        /// the edges counted as inside. Unity instead answers real mouse events.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            Engine.Draw(text, position, skin.button.normal.background, color);
            return Engine.ClickIn(position);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            Engine.Draw(null, position, image, color);
        }

        /// <summary>
        /// This stub ignores imageAspect, whereas Unity uses it to fit the image.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            DrawTexture(position, image, scaleMode, alphaBlend);
        }

        /// <summary>A click inside the slider sets the value from the click's x.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (Engine.ClickIn(position))
            {
                value = leftValue + (Engine.clickX - position.x) / position.width * (rightValue - leftValue);
            }
            return value;
        }
    }

    public class GUISkin
    {
        public GUIStyle label = new GUIStyle();
        public GUIStyle button = new GUIStyle();
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
        public GUIStyleState hover = new GUIStyleState();
        public GUIStyleState active = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
        public Texture2D background;
    }

    public class GUITexture : Behaviour
    {
        public Color color;
        public Rect pixelInset;
    }
}
