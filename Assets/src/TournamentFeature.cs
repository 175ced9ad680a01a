using System;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

/// <summary>
/// The tournament: it runs for a day from its start (kept in PlayerPrefs); its rating holds the player's own entry, the floors
/// built in the save, and the leaderboard's best scores of the location; at its end the player's place wins a prize in gems.
/// </summary>
public class TournamentFeature : MonoBehaviour
{
    public class Player
    {
        public string name;
        public int floors;
        public bool isPlayer;
    }

    const string END = "tournament_end";
    public int[] prizes;
    public Action<string> onTime;
    public Action<int> onEnded;
    long end;

    public Player[] Players()
    {
        GameController game = GameController.Instance;
        string board = game.settings.lastLocation == 0 ? GPGSIds.leaderboard_highest_towers : GPGSIds.leaderboard_moonest_towers;
        Player own = new Player { name = Leaderboards.UserName == "" ? Localization.instance["you"] : Leaderboards.UserName, floors = game.GetGlobalProgress().Item1, isPlayer = true };
        Player[] players = new Player[0];
        PlayGamesPlatform.Instance.LoadScores(board, LeaderboardStart.TopScores, 100, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, (data) =>
        {
            players = data.Scores.Where(score => score.userID != Leaderboards.UserName).Select(score => new Player { name = score.userID, floors = (int)score.value }).ToArray();
        });
        return players.Append(own).OrderByDescending(player => player.floors).ToArray();
    }

    private void Start()
    {
        end = PlayerPrefs.GetInt(END);
    }

    private void Update()
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (end == 0)
        {
            PlayerPrefs.SetInt(END, (int)(end = now + 24 * 3600));
            Analytics.SendCreateTournament(GameController.Instance.GetGlobalProgress().Item1);
        }
        if (now >= end)
        {
            PlayerPrefs.SetInt(END, (int)(end = 0));
            Player[] players = Players();
            int place = Array.FindIndex(players, player => player.isPlayer) + 1;
            Analytics.SendEndTournament(place, players[place - 1].floors);
            onEnded?.Invoke(place);
            return;
        }
        long left = end - now;
        onTime?.Invoke($"{left / 3600:00}:{left / 60 % 60:00}:{left % 60:00}");
    }
}
