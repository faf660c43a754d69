// Stand-in for the Unity engine: a physics collider (no physics here).
namespace UnityEngine;

public class Collider : Component { }
