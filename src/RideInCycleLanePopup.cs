/*
 * Plays a wrong-move sequence on enable. The wrong marker shows first; after 0.5 seconds it gives
 * way to the overlay and the effect trigger, and a second later the popup appears. Continue calls
 * Level3Controller's keep-left handler and penalty, then hides the popup.
 */
using UnityEngine;

public class RideInCycleLanePopup : MonoBehaviour
{
    public GameObject wrong;
    public GameObject overlay;
    public GameObject popup;
    public Animator effectAnim;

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
        // The keep-left continue runs before the penalty is applied.
        Level3Controller.Instance.OnKeepLeftContinue();
        Level3Controller.Instance.ApplyPenalty();

        gameObject.SetActive(false);
    }

}
