// Plain stand-in for the games-services plug-in (GooglePlayGames.Android): in place of the
// device's games service, a local player signs in and the best score of each leaderboard is kept.
namespace GooglePlayGames.Android
{
    using System;
    using System.Collections.Generic;
    using GooglePlayGames.BasicApi;
    using UnityEngine;

    public class AndroidClient : IPlayGamesClient
    {
        private bool mAuthenticated;

        private readonly Dictionary<string, long> mBest = new Dictionary<string, long>();

        public void Authenticate(Action<bool> callback)
        {
            mAuthenticated = true;
            callback(true);
        }

        public bool IsAuthenticated()
        {
            return mAuthenticated;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!mAuthenticated)
            {
                callback(false);
                return;
            }
            if (!mBest.TryGetValue(board, out best) || score > best)
            {
                mBest[board] = score;
            }
            callback(true);
        }

        public void ShowLeaderboardUI(string lbId)
        {
            long best;
            mBest.TryGetValue(lbId, out best);
            Engine.Report("leaderboard " + lbId + " best " + best);
        }
    }
}
