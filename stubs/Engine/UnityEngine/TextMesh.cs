// Stand-in for the Unity engine: 3D text.
namespace UnityEngine;

public class TextMesh : Component
{
	public string text;
}
