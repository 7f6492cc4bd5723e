// Stand-in for the Unity engine (UnityEngine), which is not rebuilt here: the immediate-mode GUI,
// which records what each frame draws and clicks the buttons under a tap, GUI textures and texts,
// and blank textures, fonts and materials.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill
	}

	public class Texture : Object
	{
		public int width, height;
	}

	/// <summary>Blank: only its name and size.</summary>
	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
	}

	public class GUIContent
	{
		public string text;

		public GUIContent (string text)
		{
			this.text = text;
		}
	}

	public class RectOffset
	{
		public int left, right, top, bottom;
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public bool stretchWidth, stretchHeight, wordWrap;

		/// <summary>One line of text, half the font size a letter (16 when the size is not set), plus padding.</summary>
		public Vector2 CalcSize (GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : 16;
			return new Vector2(content.text.Length * size / 2 + padding.left + padding.right, size + padding.top + padding.bottom);
		}
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		public delegate void WindowFunction (int id);

		public static GUISkin skin = new GUISkin();

		/// <summary>Stand-in only: what OnGUI drew in the last frame, in screen rects (y down).</summary>
		public static readonly List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>>();

		static Vector2 offset;

		static Rect Record (Rect r, string what)
		{
			r = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			drawn.Add(new KeyValuePair<Rect, string>(r, what));
			return r;
		}

		/// <summary>True in the frame of a tap inside the button.</summary>
		static bool Clicked (Rect r)
		{
			return Input.touchCount > 0 && r.Contains(Input.touches[0].position.x, Screen.height - Input.touches[0].position.y);
		}

		public static bool Button (Rect position, string text)
		{
			return Clicked(Record(position, "button \"" + text + "\""));
		}

		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return Clicked(Record(position, "button " + image?.name));
		}

		public static void Label (Rect position, string text, GUIStyle style)
		{
			Record(position, "label \"" + text + "\"");
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Record(position, "texture " + image?.name);
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Record(position, "texture " + image?.name);
		}

		/// <summary>What the function draws is placed relative to the window.</summary>
		public static Rect Window (int id, Rect clientRect, WindowFunction func, string text)
		{
			Rect r = Record(clientRect, "window \"" + text + "\"");
			Vector2 outer = offset;
			offset = new Vector2(r.x, r.y);
			func(id);
			offset = outer;
			return clientRect;
		}
	}

	/// <summary>A picture on the screen: at its position in screen fractions plus its pixel inset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		/// <summary>Stand-in only: the rect on the screen in pixels, y up.</summary>
		public Rect screenRect
		{
			get
			{
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}

		public bool HitTest (Vector3 screenPosition, Camera camera)
		{
			return screenRect.Contains(screenPosition.x, screenPosition.y);
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
	}
}
