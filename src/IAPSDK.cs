/// <summary>
/// Billing SDK choices that CompileConfig selects for a build.
/// </summary>
public enum IAPSDK
{
    Blend,
    YDJD,
    Telcom_Blend,
}
