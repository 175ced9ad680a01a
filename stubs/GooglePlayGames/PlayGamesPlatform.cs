// Stand-in for Google Play Games (GooglePlayGames): sign-in (not signed in until a test's own call signs in; answered with the next
// frame), the leaderboard UI it is asked to show, and the best score of each player kept per board, ranked from the highest.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    public class PlayGamesScore
    {
        public string userID { get; internal set; }
        public long value { get; internal set; }
        public int rank { get; internal set; }
    }

    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();

        static string account;
        bool authenticated;
        Action<bool> pending;
        readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        /// <summary>The board whose UI was shown last.</summary>
        public string ShownLeaderboard { get; private set; }

        /// <summary>A test's own call: the player signs in with this account (null signs out).</summary>
        public static void SignIn(string userName)
        {
            account = userName;
            Instance.authenticated = false;
        }

        public static PlayGamesPlatform Activate() => Instance;

        /// <summary>The answer comes with the next frame, as signing in takes a moment.</summary>
        public void Authenticate(Action<bool> callback)
        {
            pending += callback;
            UnityEngine.Engine.Updated -= Answer;
            UnityEngine.Engine.Updated += Answer;
        }

        void Answer()
        {
            UnityEngine.Engine.Updated -= Answer;
            authenticated = account != null;
            var callback = pending;
            pending = null;
            callback?.Invoke(authenticated);
        }

        public string GetUserDisplayName() => authenticated ? account : "";

        public void ShowLeaderboardUI(string leaderboardId)
        {
            if (authenticated)
                ShownLeaderboard = leaderboardId;
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool done = authenticated && board != null;
            if (done)
            {
                var scores = Scores(board);
                scores[account] = scores.TryGetValue(account, out var best) ? Math.Max(best, score) : score;
            }
            callback?.Invoke(done);
        }

        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan,
            Action<LeaderboardScoreData> callback)
        {
            var ranked = Scores(board).OrderByDescending(s => s.Value)
                .Select((s, i) => new PlayGamesScore { userID = s.Key, value = s.Value, rank = i + 1 }).ToArray();
            var player = authenticated ? ranked.FirstOrDefault(s => s.userID == account) : null;
            int first = player == null ? 0 : Math.Max(0, player.rank - 1 - rowCount / 2);
            callback(new LeaderboardScoreData
            {
                Valid = authenticated,
                PlayerScore = player,
                Scores = player == null ? new PlayGamesScore[0] : ranked.Skip(first).Take(rowCount).ToArray(),
                ApproximateCount = (ulong)ranked.Length
            });
        }

        /// <summary>The best score of each player on the board.</summary>
        public Dictionary<string, long> Scores(string board)
        {
            if (!boards.TryGetValue(board, out var scores))
                boards[board] = scores = new Dictionary<string, long>();
            return scores;
        }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentric = 2
    }

    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    }

    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }

    public class LeaderboardScoreData
    {
        public bool Valid { get; internal set; }
        public PlayGamesScore[] Scores { get; internal set; }
        public PlayGamesScore PlayerScore { get; internal set; }
        public ulong ApproximateCount { get; internal set; }
    }
}
