/*
 * Runs the pause menu. Resume sets time scale back to 1 and restarts the player car, Restart
 * reloads the active scene by build index, and Exit quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TopDownPauseController : MonoBehaviour
{
    public Button ResumeButton;
    public Button RestartButton;
    public Button ExitButton;

    // Use this for initialization
    void Awake()
    {
        ResumeButton.onClick.AddListener(OnResumeClicked);
        RestartButton.onClick.AddListener(OnRestartClicked);
        ExitButton.onClick.AddListener(OnExitClicked);
    }


    void OnResumeClicked()
    {
        TopDownHUDControler.Instance.OnResume();
        Time.timeScale = 1f;
        TopDownCarLevelController.Instance.StartCar();
        AudioHandler.Instance.playButtonSound();
        this.gameObject.SetActive(false);
    }

    void OnRestartClicked()
    {
        // Time scale is global and would carry into the reloaded scene, so it is set to 1 before
        // the load.
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        AudioHandler.Instance.playButtonSound();
        this.gameObject.SetActive(false);
    }

    void OnExitClicked()
    {
        Time.timeScale = 1f;
        this.gameObject.SetActive(false);
        AudioHandler.Instance.playButtonSound();
        Application.Quit();
    }
}
