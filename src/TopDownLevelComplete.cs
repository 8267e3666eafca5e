/*
 * Runs the level-complete panel. When enabled it shows one grade for the current score, makes
 * sharing available again and reports the score to the leaderboard. Its buttons restart the scene,
 * quit, share or open a link. It listens to the share service's OnFbShare event only while
 * enabled, subscribing in OnEnable and unsubscribing in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TopDownLevelComplete : MonoBehaviour
{
    public Button ExitButton;
    public Button RestartButton;
    public Button FbButton;
    public GameObject Grade1;
    public GameObject Grade2;
    public GameObject Grade3;
    public GameObject SharePopup;
    public GameObject leaderboardButton;
    public string url;
    string jalrozoUrl = "http://www.roadacademy.example";


    // Use this for initialization
    void Awake()
    {
        ExitButton.onClick.AddListener(OnExitButonClicked);
        ExitButton.gameObject.SetActive(!TopDownCarLevelController.Instance.IsWeb);
        RestartButton.onClick.AddListener(OnRestartButonClicked);
        FbButton.onClick.AddListener(OnFbButtonClicked);
    }

    void OnRestartButonClicked()
    {
        AudioHandler.Instance.playButtonSound();
        // Time scale is global and carries into the reloaded scene, so a zero left from earlier
        // would freeze the restart.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    void OnExitButonClicked()
    {
        AudioHandler.Instance.playButtonSound();
        Application.Quit();
    }

    void OnFbButtonClicked()
    {
        FacebookService.Instance.Share();
    }

    public void OnLinkClicked()
    {
        Application.OpenURL(jalrozoUrl);
    }

    void OnEnable()
    {
        FacebookService.Instance.OnFbShare += OnShareDone;
        int score = TopDownScoreManager.Instance.Score;
        // Exactly one grade is shown. 1800 or less gives Grade3, 1801 to 3650 gives Grade2, and
        // above 3650 gives Grade1, so a score of 2500 activates only Grade2.
        Grade3.SetActive(score <= 1800);
        Grade2.SetActive(score > 1800 && score <= 3650);
        Grade1.SetActive(score > 3650);
        FbButton.interactable = true;

        // Turning the button off and on makes Unity run its disable and enable callbacks again
        // each time the panel appears.
        leaderboardButton.SetActive(false);
        leaderboardButton.SetActive(true);

        LeaderboardScript.Instance.reportScoreToLeaderboard(TopDownScoreManager.Instance.Score, LeaderboardScript.KEY_HIGHSCORE);

    }

    void OnDisable()
    {
        FacebookService.Instance.OnFbShare -= OnShareDone;
    }

    void OnShareDone(bool success)
    {
        // A successful share keeps the button disabled until OnEnable sets it back to
        // interactable, while a failed share leaves it usable.
        FbButton.interactable = !success;
        SharePopup.SetActive(false);
    }
}
