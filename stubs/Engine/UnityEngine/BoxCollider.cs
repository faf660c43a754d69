// Stand-in for the Unity engine: a box collider (no physics here).
namespace UnityEngine;

public class BoxCollider : Collider { }
