using UnityEngine;
using UltimateIsometricToolkit.controller;

public class KnowYourSignalPopup : MonoBehaviour
{
    public GameObject wrong;
    public GameObject overlay;
    public GameObject popup;
    public Animator effectAnim;

    /// <summary>
    /// Each enable replays the sequence: the wrong mark, then after 0.5 s the effect, then after
    /// another 1 s the popup.
    /// </summary>
    void OnEnable()
    {
        wrong.SetActive(true);
        overlay.SetActive(false);
        popup.SetActive(false);

        // Invoke runs on scaled time, so the sequence stalls while the game is paused.
        Invoke("playEffect", 0.5f);
    }

    public void playEffect()
    {
        wrong.SetActive(false);
        overlay.SetActive(true);

        effectAnim.SetTrigger("playEffect");//play effect

        Invoke("showPopup", 1f);
    }

    public void showPopup()
    {
        popup.SetActive(true);
    }

    public void callback_continue()
    {
        AudioHandler.Instance.playButtonSound();

        // Clears the flag so that later popups can show again and the reset's step is taken.
        UIHandler.Instance.PopupShown = false;

        // Puts the player back before the penalty, so play resumes from a reset state.
        SimpleIsoObjectController.Instance.ResetPlayer();

        if (Level1Controller.Instance!=null)
        {
            Level1Controller.Instance.ApplyPenalty();
        }

        gameObject.SetActive(false);
    }
}
