// Stand-in for Unity (not Unity itself): immediate-mode GUI, GUITexture, textures, fonts, text
// meshes and renderers. Nothing is rendered; what OnGUI draws is recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		const int Repaint = 0, MouseDown = 1, MouseUp = 2;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool enabled = true;
		public static int depth;
		static int eventType, buttonIndex;
		static MonoBehaviour owner;
		internal static MonoBehaviour hot;
		static int hotIndex;
		static Vector2 offset;
		static Rect clip;
		static readonly Stack<(Vector2, Rect)> groups = new Stack<(Vector2, Rect)>();

		/// <summary>OnGUI once for the frame's mouse press or release, then once to repaint.</summary>
		internal static void Frame(List<MonoBehaviour> scripts)
		{
			int mouse = Input.GetMouseButtonDown(0) ? MouseDown : Input.GetMouseButtonUp(0) ? MouseUp : Repaint;
			if (mouse != Repaint) Call(scripts, mouse);
			Engine.Drawn.Clear();
			Call(scripts, Repaint);
			if (mouse == MouseUp) hot = null;
		}

		static void Call(List<MonoBehaviour> scripts, int type)
		{
			eventType = type;
			foreach (MonoBehaviour script in scripts) {
				if (script.destroyed) continue;
				owner = script;
				buttonIndex = 0;
				matrix = Matrix4x4.identity;
				enabled = true;
				offset = Vector2.zero;
				clip = new Rect(-1e6f, -1e6f, 2e6f, 2e6f);
				groups.Clear();
				Engine.Send(script, "OnGUI");
			}
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push((offset, clip));
			Rect placed = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			clip = Intersect(clip, placed);
			offset = new Vector2(placed.x, placed.y);
		}

		public static void EndGroup()
		{
			(offset, clip) = groups.Pop();
		}

		public static void Label(Rect position, string text, GUIStyle style) { Record("label", text, position); }
		public static void DrawTexture(Rect position, Texture image) { Record("texture", image == null ? "" : image.name, position); }

		/// <summary>A press inside claims the button; it is clicked when the release is inside too and GUI is enabled.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			int index = buttonIndex++;
			Rect? screen = Record("button", text, position);
			bool inside = screen != null && screen.Value.Contains(Input.mousePosition);
			if (eventType == MouseDown && inside && hot == null) {
				hot = owner;
				hotIndex = index;
			}
			return eventType == MouseUp && hot == owner && hotIndex == index && inside && enabled;
		}

		/// <summary>The visible screen rect (origin bottom-left), kept while repainting; null when nothing shows.</summary>
		static Rect? Record(string kind, string text, Rect position)
		{
			Rect r = Intersect(clip, new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height));
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.xMin, r.yMin)), b = matrix.MultiplyPoint(new Vector3(r.xMax, r.yMax));
			Rect s = Intersect(new Rect(0, 0, Screen.width, Screen.height), new Rect(a.x, a.y, b.x - a.x, b.y - a.y));
			if (s.width <= 0 || s.height <= 0) return null;
			s = new Rect(s.x, Screen.height - s.yMax, s.width, s.height);
			if (eventType == Repaint) Engine.Drawn.Add(new Drawn { Kind = kind, Text = text, Rect = s, Script = owner.GetType().Name });
			return s;
		}

		static Rect Intersect(Rect a, Rect b)
		{
			float x = Mathf.Max(a.xMin, b.xMin), y = Mathf.Max(a.yMin, b.yMin);
			return new Rect(x, y, Mathf.Max(0, Mathf.Min(a.xMax, b.xMax) - x), Mathf.Max(0, Mathf.Min(a.yMax, b.yMax) - y));
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class GUIElement : Behaviour
	{
		/// <summary>Centred on transform.position (a fraction of the screen), localScale of the screen wide and high, plus pixelInset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			Rect inset = this is GUITexture t ? t.pixelInset : new Rect();
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + inset.x, p.y * Screen.height - s.y * Screen.height / 2 + inset.y,
				s.x * Screen.width + inset.width, s.y * Screen.height + inset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = Color.gray;
		public Rect pixelInset;
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Font : Object { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return offsets.TryGetValue(propertyName, out Vector2 o) ? o : Vector2.zero; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}
}
