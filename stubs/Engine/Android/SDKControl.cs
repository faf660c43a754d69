// Stand-in for the licence SDK's Java class com.daqu.sdk.control.SDKControl: the package check always refuses.
namespace com.daqu.sdk.control;

public class SDKControl
{
	public static int checkApkMd5(string key) { return 0; }
}
