// Stand-in for the Unity engine: holds the mesh a renderer draws.
namespace UnityEngine;

public class MeshFilter : Component
{
	public Mesh mesh;
}
