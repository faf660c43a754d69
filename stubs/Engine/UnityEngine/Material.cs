// Stand-in for the Unity engine: a material (blank placeholder art).
namespace UnityEngine;

public class Material : Object
{
	public Texture mainTexture;
}
