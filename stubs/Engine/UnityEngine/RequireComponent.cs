// Stand-in for the Unity engine: AddComponent adds the required component first.
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Class)]
public sealed class RequireComponent : Attribute
{
	public readonly Type requiredComponent;

	public RequireComponent(Type requiredComponent) { this.requiredComponent = requiredComponent; }
}
