/*
 * Makes the player fasten the seat belt before continuing. The board button sets the belt flag and
 * swaps in the locked sprite. With the belt on, continue closes the popup and tells
 * FinalCarLevelController; with it off, continue reports a broken WearSeatBelt rule through
 * CarGamePopups.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReachOffice5MinPopup : MonoBehaviour
{
    private bool isSeatBeltOn;

    public Image seatBeltImage;
    public Sprite seatBeltImage_locked;

    void Start()
    {
    }

    void OnEnable()
    {
        // Each enable clears the belt flag, so the board button must be pressed again after
        // reopening.
        isSeatBeltOn = false;
    }

    public void callback_boardBtn()
    {
        isSeatBeltOn = true;
        seatBeltImage.sprite = seatBeltImage_locked;
    }

    public void callback_continue()
    {
        if (isSeatBeltOn)
        {
            gameObject.SetActive(false);
            if (FinalCarLevelController.Instance != null)
            {
                FinalCarLevelController.Instance.OnSeatBeltOnContinue();
            }
        }
        else
        {
            // The rule is set before ruleWasFollowed(false), so the failure is reported against
            // WearSeatBelt.
            UIHandler.Instance.carGame_popupCollection.GetComponent<CarGamePopups>().currentActiveRule = Rules.WearSeatBelt;
            UIHandler.Instance.carGame_popupCollection.GetComponent<CarGamePopups>().ruleWasFollowed(false);
        }
    }
}
