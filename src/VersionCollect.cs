/*
 * Asset holding a prop mesh and a prop texture as plain references.
 */
using UnityEngine;

public class VersionCollect : ScriptableObject
{
	public Mesh PropMesh;
	public Texture PropTexture;
}
