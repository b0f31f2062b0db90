// Stand-in for the Unity engine: immediate-mode GUI. Each frame's Labels, Boxes, Buttons and textures are
// recorded for the host to print; a Button returns true when the host's queued click falls inside it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public struct Entry
		{
			public string kind;
			public Rect rect;
			public string text;

			public override string ToString()
			{
				return kind + " " + rect + " " + text;
			}
		}

		static List<Entry> drawing = new List<Entry>();
		internal static List<Entry> lastFrame = new List<Entry>();
		internal static Vector2? click;

		public static GUISkin skin;

		internal static void BeginFrame()
		{
			drawing = new List<Entry>();
		}

		internal static void EndFrame()
		{
			lastFrame = drawing;
			click = null;
		}

		internal static void Record(string kind, Rect rect, string text)
		{
			Entry e;
			e.kind = kind;
			e.rect = rect;
			e.text = text;
			drawing.Add(e);
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", position, text);
		}

		public static void Box(Rect position, string text)
		{
			Record("Box", position, text);
		}

		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text);
			return click.HasValue && position.Contains(click.Value);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("Texture", position, image ? image.name : "");
		}
	}

	public static class GUILayout
	{
		public static void Label(string text)
		{
			GUI.Record("Layout", new Rect(0, 0, 0, 0), text);
		}
	}

	public sealed class Event
	{
		public Vector2 mousePosition;

		public static Event current = new Event();
	}
}
