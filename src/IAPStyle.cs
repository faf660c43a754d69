/*
 * Bridges the game to a native Android plugin for payment mode, user and channel info, login,
 * toasts and exit handling. Each method builds the plugin's Java class, gets its singleton through
 * the static Instance call, makes one call on it, and disposes both handles as the nested using
 * blocks end. Nothing is cached on the C# side, so every call looks the instance up again and
 * reflects the plugin's current answer. Integer flags become bool by comparing with 1, and this
 * class enforces no order between the calls.
 */
using UnityEngine;

public static class IAPStyle 
{
	//判断是否是QPay 定额支付方式
	public static bool IsQuickPay()
	{
		// Stays false unless the bridge call sets it; it becomes true only when the plugin returns
		// exactly 1, so 0, 2 or -1 all read as false.
		bool qpStatus = false;
  		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		{
		  using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		    {
			     qpStatus = returnClass.Call<int>("IsQuickPay") == 1;
		    }
    		}
		return qpStatus;
	}
	
	public static string getUserInfo()
	{
		
		      using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		  {
		           using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			      return returnClass.Call<string>("getUserInfo"); 
		        }
    		}
	}
	
	public static int getPayType()
	{
		// This default is always overwritten by whatever payType returns, so the listed codes are
		// the expected values, not a guarantee.
		int ret = 1; // 1代表微信， 2代表支付宝
		
		       using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		   {
		            using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			        ret =  returnClass.Call<int>("payType");
		        }
    		}
		
		return ret;
		
	}
	
	public static bool isWeChatPay()
	{
		bool wechatStatus = false;
		
		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		{
		  using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		    {
			     wechatStatus = returnClass.Call<int>("WeChat") == 1;
		    }
    		}
		return wechatStatus;
	}
	
	public static string getBundleVersion()
	{
		      using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		  {
		           using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			      return returnClass.Call<string>("getBundleVersion"); 
		        }
    		}
	}
	
	public static int getLogoIndex()
	{
		
		       using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		   {
		            using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			        return returnClass.Call<int>("getLogoIndex");
		        }
    		}
		
	}
	
	
	public static string getProvinceID()
	{
		       using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		   {
		            using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			        return returnClass.Call<string>("getProvince");
		        }
    		}
	}
	
	
	public static string getChannelId()
	{
		           using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		   {
		            using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			        return returnClass.Call<string>("getChannel");
		        }
    		}

	}
	
	
	public static void SDKLogin()
	{
		         using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		   {
		            using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			         // Returns nothing, so this only starts the native login; no result is
			         // reported back here.
			         returnClass.Call("login");
		        }
    		}
	}
	
	public static bool getEncrypt()
	{
		      using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		  {
		           using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			      // Same mapping as the other flag queries: only 1 means true.
			      return (returnClass.Call<int>("encryptPack" ) == 1); 
		        }
    		}
	}
	
	
	public static int[] getRevivePayList()
	{
		              using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		   {
		            using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
		             // The plugin returns numbers joined by '-'; an empty string falls back to a
		             // fixed two-entry list.
		             string temps = returnClass.Call<string>("RevivePayList");
					 if(temps == string.Empty)
					 {
						 temps = "110-111";
					 }
					 // Example: "110-111" splits into "110" and "111" and becomes {110, 111}; a
					 // part that is not an integer makes int.Parse throw, so the caller gets an
					 // exception instead of a list.
					 string[] strBuffer = temps.Split('-');
					 int[] buffers= new int[strBuffer.Length];
					 for (int i = 0;i < strBuffer.Length;i ++)
					 {
						buffers[i] = int.Parse( strBuffer[i]);
					 }
			        return buffers;
		        }
    		}
	}
	
	public static bool checkApk()
	{
		// Unlike the other methods, this uses a different control class and calls its static
		// method directly, without the singleton lookup or using blocks.
		AndroidJavaClass nClassControl = new AndroidJavaClass("com.daqu.sdk.control.SDKControl");
		// The native check receives the key string as its only argument; any nonzero result gives
		// true and only 0 gives false.
		return (0 != nClassControl.CallStatic<int>("checkApkMd5",new object[] { 
                "YOUR_APK_CHECK_KEY"
            }));
	}
	
	
	public static void toast( string showinf) {
		      using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		{
		          using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			      // Passes the text through unchanged; the plugin decides how it is shown.
			      returnClass.Call("showToast",showinf); 
		        }
    		}
	 }

	public static bool IsGetButton()
	{
		bool qpStatus = false;
  		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		{
		  using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		    {
			     qpStatus = returnClass.Call<int>("IsGetButton") == 1;
		    }
    		}
		return qpStatus;
	}
	
	public static void AndroidPause()
	{
		      using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		{
		          using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		        {
			      // Notifies the native side only; nothing in Unity is paused here.
			      returnClass.Call("GamePause"); 
		        }
    		}
	}
	
	public static bool IsSelectClose()
	{
		bool qpStatus = false;
  		using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
    		{
		  using (AndroidJavaObject returnClass = javaClass.CallStatic<AndroidJavaObject>("Instance"))
		    {
			     // Reads the native exit type; only the value 1 makes this true, and any other
			     // exit type gives false.
			     qpStatus = returnClass.Call<int>("getExitType") == 1;
		    }
    		}
		return qpStatus;
	}
}
