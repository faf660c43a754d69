/*
 * Runs Program.Main from a reset scene with a fresh BlendIAP, then checks the window, the toast
 * and the mounted dialogs that it leaves.
 */
using com.plugin.blendiap;
using UnityEngine;
using Xunit;

public class ExampleTests
{
	[Fact]
	public void TheStartEndsOnTheCopyrightWindowWithTheLicenceCheckRefusing()
	{
		Scene.Reset();
		BlendIAP.instance = new BlendIAP();
		EngineHost.AddAsset("Huluwa/UI/UpdateTipDlg", EngineHost.NewPrefab("UpdateTipDlg"));
		Program.Main();
		Assert.True(Object.FindObjectOfType<CopyrightWindow>() != null);
		Assert.Equal("-1", BlendIAP.instance.lastToast);
		// The update-tip prefab was made loadable, yet its dialog must not be mounted.
		Assert.False(Scene.Get<System.Collections.IDictionary>(typeof(UIDlgMount), "dlgs").Contains(UIDlgId.UpdateTip));
	}
}
