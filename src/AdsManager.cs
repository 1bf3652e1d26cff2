/*
 * Checks for and plays rewarded videos, raising OnDidCompleteRewardedVideo with whatever reward
 * the ad network reports.
 */
using System;
using Ads;

public static class AdsManager
{
    public static event Action<int> OnDidCompleteRewardedVideo;

    public static bool HasRewardedVideo()
    {
        return AdNetwork.IsReady();
    }

    public static void ShowRewardedVideo()
    {
        AdNetwork.Show(reward => OnDidCompleteRewardedVideo?.Invoke(reward));
    }
}
