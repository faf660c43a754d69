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
		Program.Main();
		Assert.True(Object.FindObjectOfType<CopyrightWindow>() != null);
		Assert.Equal("-1", BlendIAP.instance.lastToast);
	}
}
