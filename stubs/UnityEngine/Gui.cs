// Stand-in for the Unity engine's 2D interface: immediate-mode GUI (rects in pixels, y down from
// the top), GUIText and GUITexture elements (placed in screen fractions, y up), textures,
// materials, renderers and text meshes. Nothing is drawn: what a frame shows is recorded for the
// screen print.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
		}
	}

	public sealed class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override void Cloned()
		{
			material = new Material { color = material.color };
		}
	}

	public sealed class TextMesh : Component
	{
		public string text = "";
		public int fontSize;
	}

	public sealed class GUISkin : Object
	{
	}

	public sealed class RectOffset
	{
		public int top;
	}

	public sealed class GUIStyle
	{
		public int fontSize;
		public RectOffset padding = new RectOffset();
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public abstract class GUIElement : Behaviour
	{
		/// <summary>Where the element lies on the screen, in pixels with y up.</summary>
		internal abstract Rect ScreenRect();
	}

	public sealed class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		internal override Rect ScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public sealed class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize;
		public Material material = new Material();
		public Vector2 pixelOffset;
		public TextAnchor anchor;

		internal override void Cloned()
		{
			material = new Material { color = material.color };
		}

		/// <summary>The text's box, reckoned at half the font size a character.</summary>
		internal override Rect ScreenRect()
		{
			string[] lines = (text ?? "").Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			float size = fontSize > 0 ? fontSize : 16;
			float w = longest * size / 2, h = longest == 0 ? 0 : lines.Length * size;
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelOffset.x - w * ((int)anchor % 3) / 2;
			float top = p.y * Screen.height + pixelOffset.y + h * ((int)anchor / 3) / 2;
			return new Rect(x, top - h, w, h);
		}
	}

	public static class GUI
	{
		static readonly List<string> drawing = new List<string>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static Vector2 offset;
		/// <summary>A click that no control has taken yet, in GUI pixels (y down).</summary>
		static Vector2? click;
		static string typed;
		/// <summary>Sliders drawn so far this frame, and the one that a held press has taken.</summary>
		static int sliders, dragged = -1;

		/// <summary>What the last frame's OnGUI calls drew.</summary>
		internal static List<string> Drawn = new List<string>();

		public static GUISkin skin;

		internal static void Clear()
		{
			drawing.Clear();
			Drawn = new List<string>();
			click = null;
			typed = null;
			dragged = -1;
		}

		internal static void Click(Vector2 screenPoint)
		{
			click = new Vector2(screenPoint.x, Screen.height - screenPoint.y);
		}

		/// <summary>Text for the next text field that is drawn, as if typed into it.</summary>
		public static void Type(string text)
		{
			typed = text;
		}

		internal static void BeginFrame()
		{
			drawing.Clear();
			groups.Clear();
			offset = new Vector2(0, 0);
			sliders = 0;
			if (!Input.MouseHeld) dragged = -1;
		}

		internal static void EndFrame()
		{
			Drawn = new List<string>(drawing);
			click = null;
		}

		static Rect Place(Rect r)
		{
			return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		}

		static void Record(string kind, Rect r, string what)
		{
			drawing.Add(kind + " " + r + " " + what);
		}

		/// <summary>True for the first control drawn under a pending click.</summary>
		static bool Take(Rect r)
		{
			if (click == null || !r.Contains(click.Value)) return false;
			click = null;
			return true;
		}

		static string Name(Texture t)
		{
			return t == null ? "(none)" : t.name;
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}

		public static bool Button(Rect position, string text)
		{
			return Button(position, text, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Place(position);
			Record("Button", r, "\"" + text + "\"");
			return Take(r);
		}

		public static bool Button(Rect position, Texture image)
		{
			return Button(position, image, null);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Rect r = Place(position);
			Record("Button", r, Name(image));
			return Take(r);
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", Place(position), "\"" + text + "\"");
		}

		public static void Box(Rect position, Texture image, GUIStyle style)
		{
			Record("Box", Place(position), Name(image));
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Record("Label", Place(position), "\"" + text + "\"");
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("DrawTexture", Place(position), Name(image));
		}

		/// <summary>A press inside the slider takes it; while the button is held its value follows the mouse.</summary>
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Rect r = Place(position);
			int id = sliders++;
			if (Take(r)) dragged = id;
			if (dragged == id)
				value = leftValue + (rightValue - leftValue) * Mathf.Max(0, Mathf.Min(1, (Input.mousePosition.x - r.x) / r.width));
			Record("HorizontalSlider", r, value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}

		/// <summary>The typed text cut to its maximum length, else the text given.</summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			Rect r = Place(position);
			Take(r);
			if (typed != null)
			{
				text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
				typed = null;
			}
			Record("TextField", r, "\"" + text.Replace("\n", "\\n") + "\"");
			return text;
		}
	}
}
