// Stand-in for the Unity engine (not the engine): immediate-mode GUI that records what it draws
// and answers a click, with blank styles in place of the art.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class GUIStyle {
		public string name;
	}

	public class GUISkin {

		public GUIStyle label;
		public GUIStyle button;
		public GUIStyle[] customStyles;

		public GUIStyle GetStyle(string styleName) {
			return customStyles.First(style => style.name == styleName);
		}

	}

	public static class GUI {

		internal static Vector2? click;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("Label", position, text, style);
		}

		// True once, for the first button that holds the click.
		public static bool Button(Rect position, string text, GUIStyle style) {
			var rect = Draw("Button", position, text, style);
			if (click == null || !rect.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		public static void BeginGroup(Rect position) {
			BeginGroup(position, "", null);
		}

		public static void BeginGroup(Rect position, string text, GUIStyle style) {
			var rect = Draw("Group", position, text, style);
			groups.Push(new Vector2(rect.x, rect.y));
		}

		public static void EndGroup() {
			groups.Pop();
		}

		// Moves the rect by the groups around it and records it on the screen.
		static Rect Draw(string kind, Rect position, string text, GUIStyle style) {
			var offset = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			var rect = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			Engine.drawn.Add(new Drawn(kind, rect, text, style));
			return rect;
		}

	}

}
