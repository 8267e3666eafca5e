/*
 * Drives a three-lamp traffic signal by turning child sprite objects on and off so that one lamp
 * is lit at a time. StartSignal shows red, and Invoke steps it to yellow after 1.5 seconds and to
 * green 1.5 seconds later. IsRed reads the red lamp's active state, and Reset, also run at Start,
 * puts the signal back to red.
 */
using UnityEngine;

public class TopDownSignalControler : MonoBehaviour
{
    public SpriteRenderer GreenLight;
    public SpriteRenderer RedLight;
    public SpriteRenderer YellowLight;

    public bool IsRed
    {
        get
        {
            // True while the red lamp is shown, which covers both the idle state after Reset and
            // the first 1.5 seconds of StartSignal.
            return RedLight.gameObject.activeSelf;
        }
    }

    #region FunctionDefination
    void Start()
    {
        Reset();
    }

    public void StartSignal()
    {
        RedLight.gameObject.SetActive(true);
        GreenLight.gameObject.SetActive(false);
        YellowLight.gameObject.SetActive(false);

        // The string must match the method name exactly, since Invoke finds the method by name.
        Invoke("SwitchToYellow", 1.5f);
    }

    void SwitchToYellow()
    {
        RedLight.gameObject.SetActive(false);
        GreenLight.gameObject.SetActive(false);
        YellowLight.gameObject.SetActive(true);

        Invoke("SwitchToGreen", 1.5f);
    }
    void SwitchToGreen()
    {
        RedLight.gameObject.SetActive(false);
        GreenLight.gameObject.SetActive(true);
        YellowLight.gameObject.SetActive(false);
    }

    public void Reset()
    {
        RedLight.gameObject.SetActive(true);
        GreenLight.gameObject.SetActive(false);
        YellowLight.gameObject.SetActive(false);
    }
    #endregion
}
