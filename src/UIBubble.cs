/*
 * Pulses a UI element's uniform scale between 1 and 1.25 while activated, then restores its
 * starting scale when deactivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBubble : MonoBehaviour
{
    private RectTransform rectTransform;
    private Vector3 unityVector;
    private bool isActivted;
    private Vector3 actualScale;
    private float speed = 1;

    // Use this for initialization
    void Start()
    {
        rectTransform = GetComponent<RectTransform>();
        // Captured once here so that deactivate can undo the pulsing.
        actualScale = rectTransform.localScale;

        unityVector = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActivted)
        {
            return;
        }
        unityVector.Set(1,1,1);
        // For example, at Time.time 0.3 with speed 1, PingPong gives 0.2, so the scale is 1.2 on
        // every axis.
        rectTransform.localScale = Vector3.one * (Mathf.PingPong(Time.time * speed, 0.25f)+1);
    }

    public void activate()
    {
        isActivted = true;
    }

    public void deactivate()
    {
        isActivted = false;
        rectTransform.localScale = actualScale;
    }
}
