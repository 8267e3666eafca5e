/*
 * Connects to Google Play Games and posts or shows leaderboard scores through Unity's Social API.
 * Start activates the platform and signs in, and the other methods then go through that same
 * Social platform, writing status text to a UI field.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class LeaderboardScript : MonoBehaviour
{

    public const string KEY_HIGHSCORE = "YOUR_LEADERBOARD_ID";

    private static LeaderboardScript _instance = null;

    public Text textField;

    int tempDebugScore;

    public static LeaderboardScript Instance
    {
        get
        {
            if (_instance == null)
            {
                // Searches the scene only when nothing is cached or the cached object was
                // destroyed.
                _instance = FindObjectOfType<LeaderboardScript>();
            }
            return _instance;
        }
    }

    void logText(string str)
    {
        // Messages are dropped while the field is hidden in the hierarchy.
        if (textField.gameObject.activeInHierarchy)
            textField.text = str;
    }
    // Start is called before the first frame update
    void Start()
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        // Activation makes Play Games the Social platform, so it must come before Authenticate.
        PlayGamesPlatform.Activate();
      
        Debug.Log("before authenticating");
        logText("before authenticating");

        Social.localUser.Authenticate((success) =>
        {
            Debug.Log("on authenticating============================");
            Debug.Log("authentication callback : " + success);
            logText("authentication callback : " + success);
        });


    }


    public void reportScoreToLeaderboard(long score, string key = KEY_HIGHSCORE)
    {
        logText("reportScoreToLeaderboard ==== " + score + " ===key : " + key);
        Social.ReportScore(score, key, (bool success) =>
        {
            logText("reportScoreToLeaderboard callback result : " + success + " key : " + key + " ===score : " + score);
            
        });
    }

    public void showLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    public void callback_showLeaderboard()
    {
        showLeaderboard();
    }

    public void callback_postScoreToLeaderboard()
    {
        // With nothing saved this starts at 0, so the first post reports 1, the next 2.
        tempDebugScore = PlayerPrefs.GetInt("tempDebugScore", 0);
        reportScoreToLeaderboard(++tempDebugScore, KEY_HIGHSCORE);
        PlayerPrefs.SetInt("tempDebugScore", tempDebugScore);
    }


    void Awake()
    {
        // Keeps this object alive across scene loads, so Instance still finds it.
        DontDestroyOnLoad(this.gameObject);
    }
}
