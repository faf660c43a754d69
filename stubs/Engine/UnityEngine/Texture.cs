// Stand-in for the Unity engine: a texture asset; missing art is a blank placeholder.
namespace UnityEngine;

public class Texture : Object { }
