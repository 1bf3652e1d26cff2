// Stand-in for the ad network: it has no video unless a test's own call loads one with its reward.
using System;
using UnityEngine;

namespace Ads
{
    public static class AdNetwork
    {
        static int? loadedReward;

        public static void Load(int reward)
        {
            loadedReward = reward;
        }

        public static bool IsReady()
        {
            return loadedReward != null;
        }

        public static void Show(Action<int> onCompleted)
        {
            int reward = loadedReward.Value;
            loadedReward = null;
            Debug.Log("Ad network: rewarded video played");
            onCompleted(reward);
        }
    }
}
