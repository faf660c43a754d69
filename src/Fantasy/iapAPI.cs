using UnityEngine;

namespace Fantasy
{
    public class iapAPI
    {
        public static readonly iapAPI Instance = new iapAPI();

        public IAPSDK mValidIAP { get { return CompileConfig.Instance.iapSDK; } }

        // The billing plugin pays through the channel that the store set, and answers 1 when the player has paid.
        public bool pay(int iapIndex)
        {
            using (AndroidJavaClass javaClass = new AndroidJavaClass("com.plugin.blendiap.BlendIAP"))
            using (AndroidJavaObject plugin = javaClass.CallStatic<AndroidJavaObject>("Instance"))
            {
                return plugin.Call<int>("pay", iapIndex, Global.Instance.useWechatPay) == 1;
            }
        }
    }
}
