// Stand-in for the Google Play Games plugin: a social platform with no service behind it, so sign-in and
// score reports answer false and the leaderboard UI only logs.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        public static bool DebugLogEnabled;

        readonly PlayGamesLocalUser user = new PlayGamesLocalUser();

        public static PlayGamesPlatform Activate()
        {
            var platform = new PlayGamesPlatform();
            Social.Active = platform;
            return platform;
        }

        public ILocalUser localUser { get { return user; } }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (DebugLogEnabled) Debug.Log("Play Games: cannot report " + score + " to " + board + ", no service");
            if (callback != null) callback(false);
        }

        public void ShowLeaderboardUI()
        {
            Debug.Log("Play Games: leaderboard UI requested");
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesLocalUser : ILocalUser
    {
        public void Authenticate(Action<bool> callback)
        {
            if (PlayGamesPlatform.DebugLogEnabled) Debug.Log("Play Games: sign-in failed, no service");
            if (callback != null) callback(false);
        }
    }
}
