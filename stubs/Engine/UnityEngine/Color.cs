// Stand-in for the Unity engine: an RGBA colour.
namespace UnityEngine;

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

	public static Color black { get { return new Color(0, 0, 0); } }
	internal static Color white { get { return new Color(1, 1, 1); } }
}
