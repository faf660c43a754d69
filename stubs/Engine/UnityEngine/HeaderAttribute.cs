// Stand-in for the Unity engine: an inspector header over a field.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public class HeaderAttribute : Attribute
{
	public readonly string header;

	public HeaderAttribute(string header) { this.header = header; }
}
