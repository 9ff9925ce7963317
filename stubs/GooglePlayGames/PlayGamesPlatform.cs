// Stand-in for the Google Play Games plug-in: a local player who always signs in. Reported
// scores are kept; the achievements and leaderboard screens are printed.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    // The local player needs no settings: the configuration carries none.
    public struct PlayGamesClientConfiguration
    {
        public class Builder
        {
            public Builder EnableSavedGames() => this;
            public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }

        public static PlayGamesPlatform Activate()
        {
            Instance ??= new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback) => callback(true);

        public void SignOut() => Console.WriteLine("[Play Games] signed out");

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public void ShowAchievementsUI() => Console.WriteLine("[Play Games] achievements: none unlocked");

        public void ShowLeaderboardUI()
        {
            foreach (var s in scores) Console.WriteLine("[Play Games] leaderboard " + s.Key + ": 1. you " + s.Value);
        }
    }
}
