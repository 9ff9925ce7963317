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
        bool signedIn;

        public static PlayGamesPlatform Instance { get; private set; }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration) { }

        public static PlayGamesPlatform Activate()
        {
            Instance ??= new PlayGamesPlatform();
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback)
        {
            signedIn = true;
            callback(true);
        }

        public void SignOut()
        {
            signedIn = false;
            Console.WriteLine("[Play Games] signed out");
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signedIn) scores[board] = score;
            callback(signedIn);
        }

        public void ShowAchievementsUI() =>
            Console.WriteLine(signedIn ? "[Play Games] achievements: none unlocked" : "[Play Games] achievements: not signed in");

        public void ShowLeaderboardUI()
        {
            if (!signedIn) { Console.WriteLine("[Play Games] leaderboards: not signed in"); return; }
            foreach (var s in scores) Console.WriteLine("[Play Games] leaderboard " + s.Key + ": 1. you " + s.Value);
        }
    }
}
