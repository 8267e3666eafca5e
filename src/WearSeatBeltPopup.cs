/*
 * Runs the seat-belt prompt in the top-down level. Enabling it while TopDownUIController exists
 * hides the belt icon on the speedometer and the mobile button, blinks a click-here hint until the
 * belt is fastened, and counts how often the prompt has opened. Fastening awards 100 points once.
 * Continue either closes at once after a fastened belt, or takes 50 points and shows a warning for
 * three seconds first; both paths then pick the next screen from showCounter (1 and 2 show the MCQ
 * well-done screens, 3 shows the headlight screen).
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class WearSeatBeltPopup : MonoBehaviour
{

    private bool isSeatBeltOn;
    private bool clicked;

    public Image seatBeltImage;
    public Sprite seatBeltImage_locked;
    
    public GameObject clickHere;
    public GameObject arrow;

    public GameObject seatBeltGreen;
    public GameObject WarningMsg;

    public bool GotoGame;
    /// <summary>
    /// Raised on each enable that finds TopDownUIController and never reset here, so from the
    /// fourth showing on, no follow-up screen is chosen.
    /// </summary>
    int showCounter;
    Coroutine coroutine;
    void OnEnable()
    {
        if (TopDownUIController.Instance != null)
        {
            TopDownUIController.Instance.ShowSeatBeltOnSpeedo(false);
            TopDownHUDControler.Instance.ShowMobileButton(false);
            // Kept so DisablePopup can stop the blinking; otherwise BlinkIcon ends on its own once
            // the belt is fastened.
            coroutine = StartCoroutine(BlinkIcon());
            isSeatBeltOn = false;
            if(seatBeltGreen != null)
                seatBeltGreen.SetActive(false);
            if (arrow != null)
                arrow.SetActive(false);
            if (WarningMsg != null)
                WarningMsg.SetActive(false);
            showCounter++;
            clicked = false;
        }
    }

    IEnumerator BlinkIcon()
    {
        bool isOn = false;
        // The flag is checked only after each half-second wait, so once the belt is fastened the
        // loop exits without toggling the hint again.
        while (!isSeatBeltOn)
        {
            isOn = !isOn;
            clickHere.SetActive(isOn);
            yield return new WaitForSeconds(0.5f);
        }
    }
    public void callback_boardBtn()
    {
        // Stops repeated taps from awarding the 100 points more than once.
        if (isSeatBeltOn)
        {
            return;
        }

        isSeatBeltOn = true;
        
        seatBeltImage.sprite = seatBeltImage_locked;
        if (seatBeltGreen != null)
            seatBeltGreen.SetActive(true);
        if (TopDownScoreManager.Instance != null)
        {
            TopDownScoreManager.Instance.Increase(100);
            TopDownScoreManager.Instance.UpdateLevelScores(0, 100);
            TopDownUIController.Instance.ShowSeatBeltOnSpeedo(true);
            clickHere.SetActive(false);
        }
            

        AudioHandler.Instance.playButtonSound ();
    }

    public void callback_continue()
    {

        AudioHandler.Instance.playButtonSound ();

        if (isSeatBeltOn)
        {
            gameObject.SetActive (false);
            if (Level2Controller.Instance != null)
                Level2Controller.Instance.OnWearingSeatBelt();

            if (TopDownUIController.Instance != null)
            {

                if (showCounter == 1)
                {

                    TopDownUIController.Instance.McqScreen1.ShowWellDone();
                }
                else if (showCounter == 2)
                {

                    TopDownUIController.Instance.McqScreen2.ShowWellDone();
                }
                else if (showCounter == 3)
                {
                    TopDownUIController.Instance.ShowHeadLightScreen();
                }
            }

            // Cleared so the next showing starts unfastened, even if OnEnable skips its own reset
            // because TopDownUIController is missing.
            isSeatBeltOn = false;
            GotoGame = false;
               
        }
        else
            { 

                // This runs on every unfastened continue tap, before the clicked guard below.
                if (Level2Controller.Instance != null)
                    Level2Controller.Instance.OnSkipSeatBelt();


            if (TopDownUIController.Instance != null)
            {
                
                // Blocks a second 50-point penalty while the three-second warning is still
                // running; OnEnable clears it for the next showing.
                if (clicked)
                    return;
                clicked = true;
                TopDownScoreManager.Instance.Decrease(50);
                TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
                StartCoroutine(DisablePopup());
            }
            else
                gameObject.SetActive(false);
        }

        
    }

    IEnumerator DisablePopup()
    {
        if (WarningMsg != null)
            WarningMsg.SetActive(true);
        // Stops the blinking hint and leaves clickHere in whatever state the last toggle set.
        StopCoroutine(coroutine);
        yield return  new WaitForSeconds(3);
        gameObject.SetActive(false);
        // This still runs after the object is deactivated, because a coroutine stops only at its
        // next yield and none follows.
        if (showCounter == 1)
        {

            TopDownUIController.Instance.McqScreen1.ShowWellDone();
        }
        else if (showCounter == 2)
        {

            TopDownUIController.Instance.McqScreen2.ShowWellDone();
        }
        else if (showCounter == 3)
        {
            TopDownUIController.Instance.ShowHeadLightScreen();
        }

    }
}
