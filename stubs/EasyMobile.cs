// A plain stand-in for the EasyMobile plug-in's game services and ads, services that are not
// rebuilt here: scores are kept and printed, and a rewarded ad plays nothing and reports completed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public class Leaderboard
    {
        public long score;
    }
}

namespace EasyMobile
{
    public static class GameServices
    {
        private static readonly Dictionary<string, Leaderboard> leaderboards = new Dictionary<string, Leaderboard>();

        public static Leaderboard GetLeaderboardByName(string name)
        {
            if (!leaderboards.ContainsKey(name))
            {
                leaderboards[name] = new Leaderboard();
            }
            return leaderboards[name];
        }

        public static void ReportScore(long score, string leaderboardName, Action<bool> callback)
        {
            GetLeaderboardByName(leaderboardName).score = score;
            Console.WriteLine("score " + score + " reported to " + leaderboardName);
            callback?.Invoke(true);
        }
    }

    public enum RewardedAdNetwork
    {
        None
    }

    public class AdPlacement
    {
        public static readonly AdPlacement Default = new AdPlacement();
    }

    public static class Advertising
    {
        public static event Action<RewardedAdNetwork, AdPlacement> RewardedAdCompleted;

        public static bool IsRewardedAdReady()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static void ShowRewardedAd()
        {
            Console.WriteLine("rewarded ad shown");
            // EasyMobile reports completion only after a video plays, whereas this stub raises
            // RewardedAdCompleted at once, inside ShowRewardedAd.
            RewardedAdCompleted?.Invoke(RewardedAdNetwork.None, AdPlacement.Default);
        }
    }
}
