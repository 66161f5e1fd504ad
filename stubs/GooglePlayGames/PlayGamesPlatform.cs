// Plain stand-in for the games-services plug-in (GooglePlayGames): the platform hands each call on
// to the client that src/GooglePlayGames/PlayGamesClientFactory.cs chooses.
namespace GooglePlayGames
{
    using System;
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    public class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;

        private static PlayGamesPlatform sInstance;

        private readonly IPlayGamesClient mClient;

        private string mDefaultLbUi;

        private PlayGamesPlatform(IPlayGamesClient client)
        {
            mClient = client;
        }

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (sInstance == null)
                {
                    sInstance = new PlayGamesPlatform(PlayGamesClientFactory.GetPlatformPlayGamesClient());
                }
                return sInstance;
            }
        }

        public static PlayGamesPlatform Activate()
        {
            Log("Activate");
            return Instance;
        }

        public void SetDefaultLeaderboardForUI(string lbid)
        {
            Log("SetDefaultLeaderboardForUI " + lbid);
            mDefaultLbUi = lbid;
        }

        public bool IsAuthenticated()
        {
            Log("IsAuthenticated");
            return mClient.IsAuthenticated();
        }

        public void Authenticate(Action<bool> callback)
        {
            Log("Authenticate");
            mClient.Authenticate(callback);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Log("ReportScore " + score + " " + board);
            mClient.ReportScore(score, board, callback);
        }

        public void ShowLeaderboardUI()
        {
            Log("ShowLeaderboardUI");
            mClient.ShowLeaderboardUI(mDefaultLbUi);
        }

        private static void Log(string message)
        {
            if (DebugLogEnabled)
            {
                Debug.Log("PlayGamesPlatform: " + message);
            }
        }
    }
}
