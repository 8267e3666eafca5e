/*
 * Runs a headlight step of the top-down level. OnEnable resets the popup to lights-off and starts
 * a blinking click hint. Turning the lights on gives 100 points once. Next then goes on at once if
 * the lights are on. If they are off, it shows a warning, takes off 50 points and goes on after 2
 * seconds. StartCar hides the warning, calls ShowWellDone on McqScreen3 and deactivates the popup.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
public class HeadLightPopup : MonoBehaviour
{

    bool isHeadLightOn = false;
    public Button HeadLightButton;
    public Button NextButton;
    public GameObject headLightOff;
    public GameObject headLightOn;
    public GameObject warning;
    public GameObject mainPopup;
    public GameObject clickHere;
    public GameObject arrow;
    public Text Msg;
    string offMsg = "Click to turn the headlights on.";
    string onMsg = "Headlights are on.";
    void Awake()
    {
        HeadLightButton.onClick.AddListener(OnHeadLightClicked);
        NextButton.onClick.AddListener(OnNextClicked);

        headLightOff.SetActive(true);
        headLightOn.SetActive(false);
        warning.SetActive(false);
    }
    void OnEnable()
    {
        // The reset runs only while TopDownUIController.Instance exists.
        if (TopDownUIController.Instance != null)
        {
            mainPopup.SetActive(true);
            TopDownUIController.Instance.ShowSeatBeltOnSpeedo(false);
            isHeadLightOn = false;
            // Flips the hint every 0.7 seconds until the lights turn on; Unity also stops the
            // coroutine when the object is deactivated.
            StartCoroutine(BlinkIcon());
            headLightOff.SetActive(true);
            if (headLightOn != null)
            {
                headLightOn.SetActive(false);
            }
            arrow.SetActive(false);
            Msg.text = offMsg;
        }

    }

    IEnumerator BlinkIcon()
    {
        bool isOn = false;
        while (!isHeadLightOn)
        {
            isOn = !isOn;
            clickHere.SetActive(isOn);

            yield return new WaitForSeconds(0.7f);
        }
    }

    public void OnHeadLightClicked()
    {
        // Prevents the 100 points from being given more than once per showing.
        if (isHeadLightOn)
            return;
        isHeadLightOn = true;
        clickHere.SetActive(false);
        headLightOff.SetActive(false);
        headLightOn.SetActive(true);
        TopDownScoreManager.Instance.Increase(100);
        TopDownScoreManager.Instance.UpdateLevelScores(0, 100);
        Msg.text = onMsg;
    }
    public void OnNextClicked()
    {
        if (isHeadLightOn)
        {
            StartCar();
        }
        else
        {
            mainPopup.SetActive(false);

            warning.SetActive(true);
            TopDownScoreManager.Instance.Decrease(50);
            TopDownScoreManager.Instance.UpdateLevelScores(0, -50);
            // The 2-second delay leaves the warning on screen before the popup closes.
            Invoke("StartCar", 2);
        }
    }

    void StartCar()
    {
        warning.SetActive(false);
        TopDownUIController.Instance.McqScreen3.ShowWellDone();
        gameObject.SetActive(false);
    }
}
