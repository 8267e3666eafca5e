/*
 * Shows a volume slider that begins at the middle on each enable. Moving it below 0.2 or above 0.8
 * counts once per enable: it starts both sound-wave animators and, 1.5 seconds later, reports to
 * whichever level controllers exist. The report is true for turning the volume down and false for
 * turning it up, and the popup then hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoudMusicPopup : MonoBehaviour
{
    public Animator soundWaveAnimator_left;
    public Animator soundWaveAnimator_right;

    /// <summary>
    /// Latch that lets only the first threshold crossing after each enable schedule a response;
    /// OnEnable clears it.
    /// </summary>
    private bool hasEventTriggered = false;

    private bool triggerEventValue;
    public Slider VolumeSlider;

    private void Awake()
    {
        // Registered once in Awake, so re-enabling the popup does not add the listener again.
        VolumeSlider.onValueChanged.AddListener(SliderValueChanged);
    }

    private void OnEnable()
    {    
        hasEventTriggered = false;
        // Setting the value can raise onValueChanged, but 0.5 lies between both thresholds, so it
        // schedules nothing.
        VolumeSlider.value = 0.5f;
        soundWaveAnimator_left.enabled = false;
        soundWaveAnimator_right.enabled = false;
    }

    private void SliderValueChanged(float val)
    {
        if (val < 0.2f && !hasEventTriggered)
        {
            hasEventTriggered = true;

            soundWaveAnimator_left.enabled = true;
            soundWaveAnimator_right.enabled = true;

            Invoke("triggerEvent", 1.5f);
            // Setting this after Invoke still works, because triggerEvent runs no sooner than 1.5
            // seconds later.
            triggerEventValue = true;
        }
        else if (val > 0.8f && !hasEventTriggered)
        {
            hasEventTriggered = true;

            soundWaveAnimator_left.enabled = true;
            soundWaveAnimator_right.enabled = true;

            Invoke("triggerEvent", 1.5f);
            triggerEventValue = false;
        }
    }

    //This function is to trigger output event after some delay time.
    void triggerEvent()
    {
        // Both controllers are notified if both exist, each with the same value.
        if (Level3Controller.Instance != null)
        {
            Level3Controller.Instance.OnLoudMusicResponse(triggerEventValue);
        }

        if (TopDownCarLevelController.Instance != null)
        {
            TopDownCarLevelController.Instance.OnLoudMusicResponce(triggerEventValue);
        }

        gameObject.SetActive(false);//deactivate game object.
    }

}
