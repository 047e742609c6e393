using GooglePlayGames;

/// <summary>
/// Google Play Games sign-in, scores, achievements and leaderboards. course is zero-based and hole
/// runs from 1 to 18, as GPGSIds.GetLeaderboardId takes them.
/// </summary>
public class PlayServices
{
    public static PlayServices I = new PlayServices();

    public bool loggedIn;

    /// <summary>
    /// Signs in; on success submits the score to that hole's board and shows it.
    /// </summary>
    public void Login(int score, int course, int hole)
    {
        PlayGamesPlatform.Instance.Authenticate((bool success) =>
        {
            loggedIn = success;
            if (success)
            {
                SubmitScore(score, course, hole);
                ShowLeaderboard(course, hole);
            }
        });
    }

    public void SubmitScore(int score, int course, int hole)
    {
        PlayGamesPlatform.Instance.ReportScore(score, GPGSIds.GetLeaderboardId(course, hole), null);
    }

    public void ShowLeaderboard(int course, int hole)
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(GPGSIds.GetLeaderboardId(course, hole));
    }

    public void UnlockAchievement(string id)
    {
        PlayGamesPlatform.Instance.ReportProgress(id, 100.0, null);
    }
}
