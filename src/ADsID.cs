/// <summary>
/// The SDK's slot ids: ads, videos, products and queries. Each id is sent to the SDK as it stands.
/// </summary>
public static class ADsID
{
    /// <summary>
    /// The values equal the constant names, so changing a string changes the slot the SDK is asked
    /// for, not just a label.
    /// </summary>
    public const string OpenBanner = "OpenBanner";
    public const string OpenBanner_01 = "OpenBanner_01";
    public const string OpenBanner_02 = "OpenBanner_02";
    public const string OpenBanner_03 = "OpenBanner_03";
    public const string CloseBanner = "CloseBanner";
    public const string SelectADs = "SelectADs";
    public const string PauseADs = "PauseADs";
    public const string ChangwanGift = "ChangwanGift";
    public const string DoubleRewardADs = "DoubleRewardADs";
    public const string ReliveRewardBlack = "ReliveRewardBlack";
    public const string ReliveRewardADs = "ReliveRewardADs";
    /// <summary>
    /// Through UnityCallSDK these two videos also store their watch time in PlayerPrefs, under
    /// lastCrash and lastMedal.
    /// </summary>
    public const string CrashVideo = "CrashVideo";
    public const string MedalVideo = "MedalVideo";
    public const string AddBullet = "AddBullet";
    public const string AddBlood = "AddBlood";
    public const string AddGrenade = "AddGrenade";
    public const string AddArmor = "AddArmor";
    public const string Up3Level = "Up3Level";
    /// <summary>
    /// Loading starts the SDK's loading screen, while UnityCallSDK sends OpenLoading and
    /// HideLoading on their own.
    /// </summary>
    public const string Loading = "Loading";
    public const string OpenLoading = "OpenLoading";
    public const string HideLoading = "HideLoading";
    /// <summary>
    /// These are store product ids for UnityCallSDK.Buy300Medal; what a paid purchase grants is up
    /// to the callback passed in, not these ids.
    /// </summary>
    public const string medal_300 = "medal_300";
    public const string medal_500 = "medal_500";
    public const string medal_1250 = "medal_1250";
    public const string cash_1200 = "cash_1200";
    public const string cash_2000 = "cash_2000";
    public const string cash_5000 = "cash_5000";
}
