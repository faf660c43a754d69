// Stand-in for the Unity engine: a renderer (nothing is drawn).
namespace UnityEngine;

public class Renderer : Component
{
	public Material sharedMaterial;
}
