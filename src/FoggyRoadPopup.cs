/*
 * Shows a two-choice question while driving: option 1 adds 100 points and option 2 takes away 50.
 * Either choice starts the car and hides the popup one second later.
 */
using UnityEngine;
using UnityEngine.UI;
public class FoggyRoadPopup : MonoBehaviour
{
    public Button Option1;
    public Button Option2;

    /// <summary>
    /// Blocks a second click during the one-second delay before the popup hides, so the score
    /// changes only once.
    /// </summary>
    bool answered = false;
    void Awake()
    {
        Option1.onClick.AddListener(OnOption1Selected);
        Option2.onClick.AddListener(OnOption2Selected);
    }

    void OnOption1Selected()
    {
        if (answered)
            return;
        Invoke("DisablePopup", 1);
        TopDownScoreManager.Instance.Increase(100);
        TopDownScoreManager.Instance.UpdateLevelScores(0, 100);
        TopDownCarLevelController.Instance.StartCar();
        answered = true;
        AudioHandler.Instance.playButtonSound();
    }

    void OnOption2Selected()
    {
        if (answered)
            return;
        Invoke("DisablePopup", 1);

        TopDownScoreManager.Instance.Decrease(50);
        TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
        TopDownCarLevelController.Instance.StartCar();
        answered = true;
        AudioHandler.Instance.playButtonSound();
    }

    void DisablePopup()
    {
        gameObject.SetActive(false);
        // Reset here so the popup can be answered again when it is shown next time.
        answered = false;
    }
}
