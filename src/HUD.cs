/*
 * Runs the in-game HUD as a scene-wide singleton: a countdown timer, mute and pause toggles that
 * go through AudioHandler, an on-screen gamepad that other scripts show or hide, and a score
 * label. startTimer resets the remaining seconds and schedules setTimer once per second. Each tick
 * counts down by one, redraws the mm:ss label and reloads the active scene at zero. Pausing sets
 * Time.timeScale to 0. Background music is paused or resumed only when not muted, so the mute
 * choice survives a pause.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class HUD : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake by whichever HUD wakes last; other scripts reach the HUD through it.
    /// </summary>
    public static HUD Instance;

    public int total_game_time = 120;

    private bool isPaused;
    public bool isMuted;

    public Button audioBtn;
    public Image audioBtn_ON;
    public Image audioBtn_OFF;

    public Text timerText;

    public int total_game_time_remaining;

    public GameObject controllerPad;

    public GameObject pausedPopup;

    public Text scoreUI;

    private void Awake()
    {
        Instance = this;

        // Awake hides the pad, so it stays hidden until activateGamepad is called; controllerPad
        // must be assigned before this runs.
        deactivateGamepad();
    }

    // Use this for initialization
    void Start()
    {
        setAudioBtnState();
    }

    public void startTimer(int timeInSec)
    {
        // Cancels any running countdown first, so a restart never leaves two repeating ticks
        // counting down twice per second.
        CancelInvoke("setTimer");

        total_game_time = timeInSec;

        total_game_time_remaining = total_game_time;

        // The first tick comes one second in, so startTimer(120) shows 01:59 after one second.
        // Invoke uses scaled time, so ticks stop while Time.timeScale is 0.
        InvokeRepeating("setTimer", 1f, 1f);
    }

    public void stopTimer()
    {
        CancelInvoke("setTimer");
    }

    public void activateGamepad()
    {
        controllerPad.SetActive(true);
    }

    public void deactivateGamepad()
    {
        controllerPad.SetActive(false);
    }

    // Set audio button state
    void setAudioBtnState()
    {
        audioBtn.image.sprite = (isMuted) ? audioBtn_OFF.sprite : audioBtn_ON.sprite;
    }

    // Audio button pressed
    public void callback_audioBtn()
    {
        isMuted = !isMuted;

        if (isMuted)
        {
            AudioHandler.Instance.pauseBgMusic();
        }
        else
        {
            AudioHandler.Instance.playBgMusic();
        }
        setAudioBtnState();
    }

    // Pause button pressed
    public void callback_pause()
    {
        AudioHandler.Instance.playButtonSound();

        isPaused = !isPaused;
        Time.timeScale = (isPaused) ? 0 : 1;

        if (isPaused)
        {
            pausedPopup.SetActive(true);
			// When muted, the music is left alone, so unpausing does not start music the player
			// turned off.
			if (!isMuted) {
				AudioHandler.Instance.pauseBgMusic();
			}
        }
        else
        {
            pausedPopup.SetActive(false);
			if (!isMuted) {
				AudioHandler.Instance.playBgMusic();
			}
        }

    }

    public void setTimer()
    {
        total_game_time_remaining -= 1;

        setTimer(total_game_time_remaining);

        // At zero or below, reloads the current scene by its name, which restarts the level.
        if(total_game_time_remaining <= 0)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    public void setTimer(int value)
    {
        // Converts seconds to mm:ss; for example, 75 gives TotalMinutes 1.25, cast to 1, and
        // Seconds 15, so the label shows "01:15".
        TimeSpan t = new TimeSpan(0, 0, value);
        timerText.text = string.Format("{0:00}:{1:00}", (int)t.TotalMinutes, t.Seconds);        
    }

    void updateScoreUI(int gameNum)
    {
        if(scoreUI !=null)
        {
            // Picks the ScoreManager getter for the game number; any other number leaves the label
            // unchanged.
            switch (gameNum)
            {
                case 1:
                    scoreUI.text = ScoreManager.Instance.getScore_game1().ToString();
                    break;
                case 2:
                    scoreUI.text = ScoreManager.Instance.getScore_game2().ToString();
                    break;
                case 3:
                    scoreUI.text = ScoreManager.Instance.getScore_game3().ToString();
                    break;
                default:
                    break;
            }
        }
           
    }

    public void updateScore()
    {
        // Picks the game by which level controller singleton exists: Level1Controller gives 1,
        // Level3Controller gives 2, and anything else, including no controller, gives 3.
        if(Level1Controller.Instance!=null)
        {
            updateScoreUI(1);
        }
        else if(Level3Controller.Instance!=null)
        {
            updateScoreUI(2);
        }
        else
        {
            updateScoreUI(3);
        }
    }
}
