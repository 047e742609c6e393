// Stand-in for the Google Play Games plug-in (not the service): sign-in succeeds; it keeps the scores
// and achievements reported while signed in, and showing a board prints its id and scores.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();

        public bool authenticated;
        public readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
        public readonly HashSet<string> achievements = new HashSet<string>();

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (authenticated)
            {
                if (!scores.ContainsKey(board))
                    scores[board] = new List<long>();
                scores[board].Add(score);
            }
            callback?.Invoke(authenticated);
        }

        public void ReportProgress(string achievementId, double progress, Action<bool> callback)
        {
            if (authenticated && progress >= 100)
                achievements.Add(achievementId);
            callback?.Invoke(authenticated);
        }

        public void ShowLeaderboardUI(string board)
        {
            scores.TryGetValue(board, out List<long> list);
            Console.WriteLine("[leaderboard] " + board + ": " + string.Join(", ", list ?? Enumerable.Empty<long>()));
        }
    }
}
