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

        // Resets the player, applies the penalty in level 1 and unlocks popups before the popup
        // hides itself.
        SimpleIsoObjectController.Instance.ResetPlayer();

        if (Level1Controller.Instance != null)
        {
            Level1Controller.Instance.ApplyPenalty();
        }

        UIHandler.Instance.PopupShown = false;

        gameObject.SetActive(false);
    }
}
