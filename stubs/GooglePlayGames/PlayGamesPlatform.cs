// Stand-in for Google Play Games (GooglePlayGames): the local player is signed in once the code activates the platform or
// authenticates, unless a test's own call signed the player out; the best score of each player is kept per board, ranked from the
// highest; the leaderboard UI prints the board with its ranks.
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

        static string account = "Player";
        bool authenticated;
        readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

        /// <summary>The board whose UI was shown last.</summary>
        public string ShownLeaderboard { get; private set; }

        /// <summary>A test's own call: a new session of the service, whose local player has this account and whose board holds only
        /// the scores given (player, score). A null account signs the player out.</summary>
        public static void SignIn(string userName, string board = null, params (string, long)[] scores)
        {
            account = userName;
            Instance.authenticated &= userName != null;
            Instance.boards.Clear();
            foreach (var (name, score) in scores)
                Instance.Board(board)[name] = score;
        }

        public static PlayGamesPlatform Activate()
        {
            Instance.authenticated = account != null;
            return Instance;
        }

        /// <summary>Answers at once whether the local player is signed in.</summary>
        public void Authenticate(Action<bool> callback) => callback(authenticated = account != null);

        public string GetUserDisplayName() => authenticated ? account : "";

        public void ShowLeaderboardUI(string leaderboardId)
        {
            if (!authenticated)
                return;
            ShownLeaderboard = leaderboardId;
            UnityEngine.Debug.Log("Leaderboard " + leaderboardId + ":");
            LoadScores(leaderboardId, LeaderboardStart.TopScores, int.MaxValue, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime,
                data => Array.ForEach(data.Scores, s => UnityEngine.Debug.Log($"{s.rank}. {s.userID} {s.value}")));
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            bool done = authenticated && board != null;
            if (done)
            {
                var scores = Board(board);
                scores[account] = scores.TryGetValue(account, out var best) ? Math.Max(best, score) : score;
            }
            callback?.Invoke(done);
        }

        public void LoadScores(string board, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan,
            Action<LeaderboardScoreData> callback)
        {
            var ranked = Board(board).OrderByDescending(s => s.Value)
                .Select((s, i) => new PlayGamesScore { userID = s.Key, value = s.Value, rank = i + 1 }).ToArray();
            var player = authenticated ? ranked.FirstOrDefault(s => s.userID == account) : null;
            bool centred = start == LeaderboardStart.PlayerCentric;
            int first = !centred || player == null ? 0 : Math.Max(0, player.rank - 1 - rowCount / 2);
            callback(new LeaderboardScoreData
            {
                Valid = authenticated,
                PlayerScore = player,
                Scores = centred && player == null ? new PlayGamesScore[0] : ranked.Skip(first).Take(rowCount).ToArray(),
                ApproximateCount = (ulong)ranked.Length
            });
        }

        Dictionary<string, long> Board(string board)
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
