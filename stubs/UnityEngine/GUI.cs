// A stand-in for the Unity engine: immediate mode GUI. Nothing is rendered; each control drawn in
// a frame is recorded so that the host can show it, and the frame's tap and typed text reach the
// controls. GUI rects have their origin at the top-left.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { MiddleCenter }

    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
        public TextAnchor alignment;

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            wordWrap = other.wordWrap;
            alignment = other.alignment;
        }
    }

    public class GUISkin
    {
        public GUIStyle box = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin { get; } = new GUISkin();

        /// <summary>The controls drawn in the last frame, in the order drawn.</summary>
        public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();

        static Rect? focused;
        static bool tapUsed;

        internal static void BeginFrame()
        {
            drawn.Clear();
            tapUsed = false;
            if (Input.GetMouseButtonDown(0))
                focused = null;
        }

        // The frame's tap goes to the first control drawn under it, and to no other.
        static bool Tapped(Rect position)
        {
            Vector3 mouse = Input.mousePosition;
            if (tapUsed || !Input.GetMouseButtonDown(0) || !position.Contains(new Vector2(mouse.x, Screen.height - mouse.y)))
                return false;
            return tapUsed = true;
        }

        public static void Box(Rect position, string text, GUIStyle style) => drawn.Add(("Box", text, position));

        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add(("Label", text, position));

        public static bool Button(Rect position, string text) => Button(position, text, null);

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            drawn.Add(("Button", text, position));
            return Tapped(position);
        }

        /// <summary>A tap gives the field the keyboard focus; typed text goes into the focused field.</summary>
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
        {
            if (Tapped(position))
                focused = position;
            if (focused == position && Input.inputString != "")
            {
                text += Input.inputString;
                if (text.Length > maxLength)
                    text = text.Substring(0, maxLength);
            }
            drawn.Add(("TextField", text, position));
            return text;
        }
    }
}
