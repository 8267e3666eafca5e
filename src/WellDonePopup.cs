/*
 * Fills in the score and plays completion audio when the well-done popup opens, and handles its
 * continue, restart and options buttons. The running game is chosen by which level controller
 * exists: Level1 reads game 1's score, Level3 reads game 2's, and anything else reads game 3's.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Xml.Serialization;
using UnityEngine.SceneManagement;
using UltimateIsometricToolkit.controller;

public class WellDonePopup : MonoBehaviour
{
	public Text scoreUI;
	/// <summary>
	/// Game numbers other than 1 to 3, or a missing scoreUI, leave the text unchanged.
	/// </summary>
	void updateScoreUI(int gameNum) {
        if(scoreUI != null) {
            switch (gameNum) {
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

	void OnEnable()
	{
        // Level1 is checked first, so if both controllers exist, the score comes from game 1 while
        // the audio below still follows Level3.
        if (Level1Controller.Instance != null) {
			updateScoreUI (1);
		} else if (Level3Controller.Instance != null) {
			updateScoreUI (2);
		} else {
			updateScoreUI (3);
		}


		if (Level3Controller.Instance != null) {
			AudioHandler.Instance.playWellDoneOnGameCompletion_car ();
		} else {
			AudioHandler.Instance.playWellDoneAfterRules ();
		}
    }

	public void callback_continue()
	{
		AudioHandler.Instance.playButtonSound ();

        if (Level3Controller.Instance != null)
        {
            Level3Controller.Instance.OnWellDoneNextClicked();
            gameObject.SetActive(false);

        }
        else if (Level1Controller.Instance != null)
        {
            // Unlike the other branches, this one leaves the popup active.
            Level1Controller.Instance.OnWellDoneContinue();
        }
        else
        {
            gameObject.SetActive(false);
        }
            
	}

	public void callback_restart()
	{
		AudioHandler.Instance.playButtonSound ();
		string curScene = SceneManager.GetActiveScene ().name;
		// Replaying from BoyWithBall or Car starts over at BoyWalk; any other scene reloads
		// itself.
		if (curScene == "BoyWithBall" || curScene == "Car") {
			SceneManager.LoadScene ("BoyWalk");
		} else {
			SceneManager.LoadScene (curScene);
		}

		// LoadScene finishes only at the end of the frame, so this line still runs on the current
		// popup.
		gameObject.SetActive (false);

	}

	public void callback_options()
	{
		AudioHandler.Instance.playButtonSound ();
		SceneManager.LoadScene ("LandingPage");
	}
}
