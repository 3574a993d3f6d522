/*
 * Wraps Unity's Social API for Play Games sign-in, leaderboard score posting and the leaderboard
 * screen. The two board IDs are copied from DataGame into static fields. Posting is skipped while
 * signed out, and showing a board first tries to sign in. The same script, placed on a clickable
 * object, decides which board to open from that object's name.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;

public class GooglePlay : MonoBehaviour
{

    public static string leaderboard = DataGame.LeaderboardID;
    public static string leaderboardCount = DataGame.LeaderboardCountID;
    /// <summary>
    /// Cleared before the first sign-in result arrives, so LoginGooglePlay tries only once per run,
    /// even if that attempt fails.
    /// </summary>
    public static bool _isLoadOnce = true;
    public static void LoginGooglePlay()
    {
        if (!Social.localUser.authenticated && _isLoadOnce)
        {
            _isLoadOnce = false;
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }
    }
    /// <summary>
    /// Does nothing when signed out, so scores from an offline session are not sent later.
    /// </summary>
    public static void PostScore(int score)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboard, (bool success) =>
            {
                if (success)
                {

                    Debug.Log("POST OK 1111");
                }
                else
                {
                    Debug.Log("POST FAIL");
                }
            });
        }
    }
    /// <summary>
    /// Same as PostScore, but it reports to the count leaderboard.
    /// </summary>
    public static void PostCount(int cout)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(cout, leaderboardCount, (bool success) =>
            {
                if (success)
                {

                    Debug.Log("POST OK 1111");
                }
                else
                {
                    Debug.Log("POST FAIL");
                }
            });
        }
    }
    /// <summary>
    /// When signed out it signs in first and opens the score board only if that succeeds; a failed
    /// sign-in just logs.
    /// </summary>
    public static void ShowLeaderboar()
    {
        if (Social.localUser.authenticated)
        {
            ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
        }
        else
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                    ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                }
                else
                {
                    Debug.Log("Login failed for some reason");
                }
            });
        }
    }

    /// <summary>
    /// Only objects named Leaderboard or Leaderboard1 react. For Leaderboard1, a successful sign-in
    /// only logs, so its count board opens on a later click once the user is authenticated.
    /// </summary>
    void OnMouseDown()
    {
        if (this.gameObject.name == "Leaderboard")
        {
            if (Social.localUser.authenticated)
            {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
            }
            else
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("You've successfully logged in");
                        ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard);
                    }
                    else
                    {
                        Debug.Log("Login failed for some reason");
                    }
                });
            }
        }
        if (this.gameObject.name == "Leaderboard1")
        {
            if (Social.localUser.authenticated)
            {
                ((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardCount);
            }
            else
            {
                Social.localUser.Authenticate((bool success) =>
                {
                    if (success)
                    {
                        Debug.Log("You've successfully logged in");
                    }
                    else
                    {
                        Debug.Log("Login failed for some reason");
                    }
                });
            }
        }
    }
}
