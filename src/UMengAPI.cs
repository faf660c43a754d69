/*
 * Analytics events for the not-enough-jewels revive prompt: shown, confirmed, and successful
 * purchase after confirmation.
 */
using UMGameAnalyticsLibForAndroid;

public static class UMengAPI
{
    public static void Revive_LessJewel_Show()
    {
        UMGameAgent.onEvent("Revive_LessJewel_Show", "");
    }

    public static void Revive_LessJewel_Ok()
    {
        UMGameAgent.onEvent("Revive_LessJewel_Ok", "");
    }

    public static void Revive_LessJewel_OK_Success(int price, int needJewel)
    {
        // The value is price_needJewel; for example, 6 and 2 give 6_2.
        UMGameAgent.onEvent("Revive_LessJewel_OK_Success", price + "_" + needJewel);
    }
}
