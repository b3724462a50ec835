// Stand-in for Unity's immediate-mode GUI and input (Unity can't run here): a button is pressed
// when the host's tap of this frame lies inside it, and every call is kept in Engine.drawn for the
// host to print.
namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }
	}

	public class GUISkin : Object { }

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public static class GUILayoutUtility
	{
		// A plain estimate: each character about 0.6 of the font size wide (13 when unset).
		public static Rect GetRect(GUIContent content, GUIStyle style)
		{
			int size = style.fontSize > 0 ? style.fontSize : 13;
			return new Rect(0, 0, content.text.Length * size * 0.6f, size);
		}
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static bool Button(Rect rect, string text) { return Button(rect, text, "button"); }

		public static bool Button(Rect rect, string text, GUIStyle style)
		{
			Engine.drawn.Add("Button " + style.name + " \"" + text + "\" " + rect);
			return Engine.tap.HasValue && rect.Contains(Engine.tap.Value);
		}

		public static void DrawTexture(Rect rect, Texture texture)
		{
			Engine.drawn.Add("DrawTexture " + (texture ? texture.name : "none") + " " + rect);
		}

		public static void Label(Rect rect, string text, GUIStyle style)
		{
			Engine.drawn.Add("Label " + style.name + " \"" + text + "\" " + rect);
		}
	}
}
