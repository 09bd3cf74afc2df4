/// <summary>
/// The app's ad ids and store package name; replace each placeholder with the real value.
/// </summary>
public static class Adpack
{
    public const string AD_MOB_ID = "YOUR_ADMOB_APP_ID";
    public const string AD_MOB_INTERSTITIAL_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
    public const string apploving = "YOUR_APPLOVIN_SDK_KEY";
    public const string PACKAGE_NAME = "YOUR_PACKAGE_NAME";
}
