// A stand-in for the Unity engine: immediate-mode GUI. It keeps what each frame drew, in the layout
// the scripts draw in, and gives the example's click to the first control under it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), onNormal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
		public FontStyle fontStyle;
	}

	public struct GUIDrawn
	{
		public string kind, text;
		public Rect rect;
		public Color color;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static List<GUIDrawn> drawn = new List<GUIDrawn>();
		static MonoBehaviour current;
		static Stack<Vector2> groups = new Stack<Vector2>();
		static bool clickUsed;

		public static int depth
		{
			get { return current == null ? 0 : current.guiDepth; }
			set { if (current != null) current.guiDepth = value; }
		}

		internal static void BeginFrame()
		{
			drawn = new List<GUIDrawn>();
			clickUsed = false;
		}

		internal static void BeginCall(MonoBehaviour behaviour)
		{
			current = behaviour;
			matrix = Matrix4x4.identity;
			color = Color.white;
			groups.Clear();
		}

		static Vector2 Offset { get { return groups.Count == 0 ? new Vector2(0, 0) : groups.Peek(); } }

		static void Record(string kind, string text, Rect position)
		{
			if (string.IsNullOrEmpty(text)) return;
			drawn.Add(new GUIDrawn { kind = kind, text = text, rect = new Rect(position.x + Offset.x, position.y + Offset.y, position.width, position.height), color = color });
		}

		// Where on the control, from 0 to 1 across, the click of this frame landed.
		static bool Clicked(Rect position, out float across)
		{
			across = 0f;
			if (clickUsed || !Input.mouseButtonDown) return false;
			Vector3 topLeft = matrix.MultiplyPoint3x4(new Vector3(position.x + Offset.x, position.y + Offset.y, 0));
			Vector3 bottomRight = matrix.MultiplyPoint3x4(new Vector3(position.xMax + Offset.x, position.yMax + Offset.y, 0));
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			if (x < topLeft.x || x >= bottomRight.x || y < topLeft.y || y >= bottomRight.y) return false;
			across = (x - topLeft.x) / (bottomRight.x - topLeft.x);
			clickUsed = true;
			return true;
		}

		/// <summary>
		/// Styles are ignored: only the kind, text, place and colour are recorded, and nothing is
		/// drawn.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", text, position); }
		public static void Box(Rect position, string text) { Record("Box", text, position); }
		public static void Box(Rect position, string text, GUIStyle style) { Record("Box", text, position); }
		public static void DrawTexture(Rect position, Texture image) { Record("Texture", image == null ? null : image.name, position); }

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		/// <summary>
		/// Reports the click on the frame the mouse goes down; Unity's GUI.Button returns true when
		/// the mouse is released over it.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			string shown = string.IsNullOrEmpty(text) && style != null && style.normal.background != null ? style.normal.background.name : text;
			Record("Button", shown, position);
			float across;
			return Clicked(position, out across);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image == null ? "" : image.name, style); }

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			float across;
			if (Clicked(position, out across)) value = leftValue + across * (rightValue - leftValue);
			Record("Slider", value.ToString(System.Globalization.CultureInfo.InvariantCulture), position);
			return value;
		}

		public static void BeginGroup(Rect position, GUIStyle style) { BeginGroup(position, "", style); }

		public static void BeginGroup(Rect position, string text, GUIStyle style)
		{
			Record("Box", text, position);
			groups.Push(new Vector2(position.x + Offset.x, position.y + Offset.y));
		}

		public static void EndGroup() { groups.Pop(); }
	}
}
