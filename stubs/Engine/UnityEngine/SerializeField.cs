// Stand-in for the Unity engine: marks a private field as serialized (copied by Instantiate, read from data).
using System;

namespace UnityEngine;

[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }
