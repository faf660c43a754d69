using UnityEngine;

public class CompileConfig : ScriptableObject
{
	static CompileConfig instance;

	public static CompileConfig Instance
	{
		get
		{
			if (instance == null)
				instance = Resources.Load<CompileConfig>("CompileConfig");
			return instance;
		}
	}

	public Texture logo;
	public IAPSDK iapSDK;
	public bool secendLogo;
}
