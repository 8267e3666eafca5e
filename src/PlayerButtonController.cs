using UnityEngine;
using UnityEngine.EventSystems;
using UltimateIsometricToolkit.controller;

/// <summary>
/// On-screen hold button. An arrow button (one with a direction) walks the player every frame while
/// held; the pedals (UIHandler.BrakeButton / AcceleratorButton) act when pressed and released.
/// </summary>
public class PlayerButtonController : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool isHolded;
    public Direction direction;

    void Update()
    {
        if (isHolded && direction != Direction.None)
        {
            SimpleIsoObjectController.Instance.PlayerInput(direction);
        }
    }

    /// <summary>
    /// The final car level gets the pedal calls; without it the cycle of level 3 is driven directly,
    /// and a cycle stopped by its controller stays stopped.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        isHolded = true;
        if (this == UIHandler.Instance.BrakeButton)
        {
            if (FinalCarLevelController.Instance != null)
                FinalCarLevelController.Instance.OnBrake();
            else if (Level3Controller.Instance != null)
                Level3Controller.Instance.Car.SlowDown();
        }
        else if (this == UIHandler.Instance.AcceleratorButton)
        {
            if (FinalCarLevelController.Instance != null)
                FinalCarLevelController.Instance.OnSpeedUp();
            else if (Level3Controller.Instance != null)
                Level3Controller.Instance.Car.SpeedUp();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isHolded = false;
        if (this == UIHandler.Instance.BrakeButton || this == UIHandler.Instance.AcceleratorButton)
        {
            if (FinalCarLevelController.Instance != null)
                FinalCarLevelController.Instance.OnNormalSpeed();
            else if (Level3Controller.Instance != null && Level3Controller.Instance.Car.IsMoving)
                Level3Controller.Instance.Car.StartMoving();
        }
    }
}
