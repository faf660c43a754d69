// Stand-in for the Unity engine: math helpers.
using System;

namespace UnityEngine;

/// <summary>
/// Float and int absolute value, clamping, minimum and maximum, built on System.Math.
/// </summary>
public struct Mathf
{
	public static float Abs(float f) { return Math.Abs(f); }

	public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

	public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }

	public static int Max(int a, int b) { return Math.Max(a, b); }

	public static int Min(int a, int b) { return Math.Min(a, b); }

}
