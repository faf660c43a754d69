/*
 * Build settings asset, loaded from Resources on every Instance read.
 */
using UnityEngine;

public class CompileConfig : ScriptableObject
{
	public static CompileConfig Instance { get { return Resources.Load<CompileConfig>("CompileConfig"); } }

	public Texture logo;
	public IAPSDK iapSDK;
	public bool secendLogo;
}
