using UnityEngine;
using UltimateIsometricToolkit.controller;

public class LookLeftRightPopup : MonoBehaviour
{
    public GameObject wrong;
    public GameObject overlay;
    public GameObject popup;
    public Animator effectAnim;

    /// <summary>
    /// Same staged reveal as the signal popup: 0.5 s, then 1 s more.
    /// </summary>
    void OnEnable()
    {
        wrong.SetActive(true);
        overlay.SetActive(false);
        popup.SetActive(false);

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

        // Unlocks popups (so the reset's step is taken), resets the player and applies the
        // penalty in level 1 before the popup hides itself.
        UIHandler.Instance.PopupShown = false;
        SimpleIsoObjectController.Instance.ResetPlayer();

        if (Level1Controller.Instance != null)
        {
            Level1Controller.Instance.ApplyPenalty();
        }

        gameObject.SetActive(false);
    }
}
