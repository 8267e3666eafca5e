/*
 * Gives touch controls for the player car: horizontal swipes change lane, and the button handlers
 * set or clear the car's brake and accelerate flags. In Awake the object turns itself off unless
 * the level controller is in testing mode and is not a web build.
 */
using UnityEngine;

public class TopDownMobileControl : MonoBehaviour
{
    private float touchPeak = 50.0f;
    private float[] startPos = new float[3];
    private float[] endPos = new float[3];

    // Use this for initialization
    void Awake()
    {
        this.gameObject.SetActive(false);
        if (TopDownCarLevelController.Instance.Testing && !TopDownCarLevelController.Instance.IsWeb)
        {
            this.gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.touchCount > 0)
        {
            // Only the first three touches are read, which matches the length of the start and end
            // arrays.
            for (int i = 0; i < Input.touchCount && i < 3; i++)
            {
                Touch touch = Input.GetTouch(i);

                if (touch.phase == TouchPhase.Began)
                {
                    startPos[i] = touch.position.x;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    endPos[i] = touch.position.x;

                    // A swipe must travel more than touchPeak (50) pixels in x. A start of 300 and
                    // an end of 220 differ by 80 and move the car left, while a 30-pixel drag does
                    // nothing.
                    if (startPos[i] - endPos[i] > touchPeak)
                    {
                        TopDownCarLevelController.Instance.PlayerCar.MoveLeft();
                    }
                    else if (endPos[i] - startPos[i] > touchPeak)
                    {
                        TopDownCarLevelController.Instance.PlayerCar.MoveRight();
                    }
                }
            }
        }

    }

    public void BrakeDown()
    {
        TopDownCarLevelController.Instance.PlayerCar.isBraking = true;
    }

    public void BrakeUp()
    {
        TopDownCarLevelController.Instance.PlayerCar.isBraking = false;
    }

    public void GasDown()
    {
        TopDownCarLevelController.Instance.PlayerCar.isAccelarating = true;
    }

    public void GasUp()
    {
        TopDownCarLevelController.Instance.PlayerCar.isAccelarating = false;
    }
}
