// Plain stand-in for the games-services plug-in (GooglePlayGames.BasicApi): the client interface
// and the editor's client, with which sign-in fails and nothing is reported or shown.
namespace GooglePlayGames.BasicApi
{
    using System;

    public interface IPlayGamesClient
    {
        void Authenticate(Action<bool> callback);

        bool IsAuthenticated();

        void ReportScore(long score, string board, Action<bool> callback);

        void ShowLeaderboardUI(string lbId);
    }

    public class DummyClient : IPlayGamesClient
    {
        public void Authenticate(Action<bool> callback)
        {
            callback(false);
        }

        public bool IsAuthenticated()
        {
            return false;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(false);
        }

        public void ShowLeaderboardUI(string lbId)
        {
        }
    }
}
