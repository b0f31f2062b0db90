// Stand-in for the Unity engine: Rect, Color, Vector2 and the enums that the game names.
namespace UnityEngine
{
	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 p)
		{
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}

		/// <summary>
		/// Prints four bare numbers with up to two decimals; Unity's Rect labels each value, as in
		/// x:0.00.
		/// </summary>
		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public enum Space
	{
		World,
		Self
	}
}
