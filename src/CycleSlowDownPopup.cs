/*
 * Slow-down failure popup for intersections or zebra crossings. Enabling it starts the timed
 * wrong-mark, effect and popup sequence; continue notifies Level3Controller, applies a penalty and
 * hides the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class CycleSlowDownPopup : MonoBehaviour {

	public GameObject		wrong;
	public GameObject		overlay;
	public GameObject		popup;
	public Animator			effectAnim;
    public Text message;

    private string intersectionString = "Slowdown at intersections! Look out for traffic coming from other directions. ";
    private string zebraString = "Slowdown at zebra crossing! Look out for pedestrians crossing road. ";


    void OnEnable()
	{
		wrong.SetActive (true);
		overlay.SetActive (false);
		popup.SetActive (false);
		Invoke ("playEffect", 0.5f);
	}

	
	public void playEffect()
	{
		wrong.SetActive (false);
		overlay.SetActive (true);
		effectAnim.SetTrigger ("playEffect");

		Invoke ("showPopup", 1);
	}

    /// <summary>
    /// Uses the intersection text by default; passing false gives the zebra-crossing text. Call it
    /// before the popup appears, because OnEnable does not set the message.
    /// </summary>
    public void SetMessage(bool isIntersaction = true)
    {
        message.text = isIntersaction ? intersectionString : zebraString;
    }
	
	public void showPopup()
	{
        popup.SetActive (true);
	}

	public void callback_continue()
	{
		Level3Controller.Instance.OnSlowDownContinue();
		Level3Controller.Instance.ApplyPenalty();
		this.gameObject.SetActive(false);
	}
}
