// Stand-in for the billing SDK's Java class com.plugin.blendiap.BlendIAP, reached through AndroidJavaClass. It answers
// as a plain device: the answers are fields a host may set, and its pay call always answers unpaid. Only a test may put
// a paying subclass in place of `instance`.
using System;

namespace com.plugin.blendiap;

public class BlendIAP
{
	public static BlendIAP instance = new BlendIAP();

	public int quickPay, payTypeAnswer = 1, weChat = 1, logoIndex, encrypt, getButton, exitType;
	public string userInfo = "", bundleVersion = "1.0", province = "", channel = "", revivePayList = "";
	// Host-side: the last toast shown, for the example and the tests.
	public string lastToast;

	public static BlendIAP Instance() { return instance; }

	public int IsQuickPay() { return quickPay; }

	public string getUserInfo() { return userInfo; }

	public int payType() { return payTypeAnswer; }

	public int WeChat() { return weChat; }

	public string getBundleVersion() { return bundleVersion; }

	public int getLogoIndex() { return logoIndex; }

	public string getProvince() { return province; }

	public string getChannel() { return channel; }

	public void login() { Console.WriteLine("BlendIAP: login"); }

	public int encryptPack() { return encrypt; }

	public string RevivePayList() { return revivePayList; }

	public void showToast(string text)
	{
		lastToast = text;
		Console.WriteLine("Toast: " + text);
	}

	public int IsGetButton() { return getButton; }

	public void GamePause() { Console.WriteLine("BlendIAP: pause"); }

	public int getExitType() { return exitType; }

	public virtual int pay(int iapIndex, string channel)
	{
		Console.WriteLine("BlendIAP: pay " + iapIndex + " by " + channel + ": not paid");
		return 0;
	}
}
