// Stand-in for the Unity engine: a component that can be enabled and disabled.
namespace UnityEngine;

public class Behaviour : Component
{
	[SerializeField] internal bool m_Enabled = true;
	internal bool onEnableSent;

	public bool enabled
	{
		get { return m_Enabled; }
		set { m_Enabled = value; EngineHost.Sync(this); }
	}
}
