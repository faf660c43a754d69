// Stand-in for the Unity engine: a mesh asset; missing art is a blank placeholder.
namespace UnityEngine;

public class Mesh : Object { }
