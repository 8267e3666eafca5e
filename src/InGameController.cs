using UnityEngine;
using UltimateIsometricToolkit.controller;

/// <summary>
/// On-screen controller of the walking game: turns the direction arrow and holds the
/// look-left-right button shown at crossings.
/// </summary>
public class InGameController : MonoBehaviour
{
    public static InGameController Instance;
    public GameObject lookLeftRightButton;

    void Awake()
    {
        Instance = this;
    }

    public void OnUpdateDirection(Direction dir)
    {
        ArrowController.Instance.OnUpdateDirection(dir);
    }

    public void SetLookLeftRightButton(bool flag)
    {
        lookLeftRightButton.SetActive(flag);
    }

    public void DisableContoller()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Marks the rule kept; RuleController reads it when the player leaves the crossing.
    /// </summary>
    public void callback_lookLeftRight()
    {
        SimpleIsoObjectController.Instance.SetRuleFollowed(Rules.LookLeftRight);
        SetLookLeftRightButton(false);
    }
}
