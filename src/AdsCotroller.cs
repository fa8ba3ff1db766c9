using EasyMobile;

/// <summary>
/// Rewarded videos for coins. The reward is added only when the video completes.
/// </summary>
public class AdsCotroller
{
    public const int videoReward = 50;

    static AdsCotroller()
    {
        Advertising.RewardedAdCompleted += RewardedAdCompleted;
    }

    /// <summary>
    /// Shows a rewarded video when the ad network has one ready; else nothing happens.
    /// </summary>
    public static void isshowvideo()
    {
        if (Advertising.IsRewardedAdReady())
        {
            Advertising.ShowRewardedAd();
        }
    }

    static void RewardedAdCompleted(RewardedAdNetwork network, AdPlacement placement)
    {
        GlobalValue.totalCoin += videoReward;
    }
}
