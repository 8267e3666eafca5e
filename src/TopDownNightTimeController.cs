/*
 * Handles the night-time notice: its OK button opens the seat belt popup through the UI
 * controller, hides this panel and plays the button sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TopDownNightTimeController : MonoBehaviour
{
    public Button OkButton;
#pragma warning disable 0414

    // Use this for initialization
    void Awake()
    {
        OkButton.onClick.AddListener(OnOkClicked);
    }

    void OnOkClicked()
    {
        TopDownUIController.Instance.ShowSeatBeltpopup();
        this.gameObject.SetActive(false);
        AudioHandler.Instance.playButtonSound();
    }
}
