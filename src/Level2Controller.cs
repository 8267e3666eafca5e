using System.Collections;
using UnityEngine;

/// <summary>
/// Walking game, part 3: the boy walks to his father's car and gets in, chooses the seat belt,
/// and the car drives toward a school where he chooses to slow down. Scores go to game 1.
/// </summary>
public class Level2Controller : MonoBehaviour
{
    public static Level2Controller Instance;
    public BoyMovementController Boy;
    public PlayerCarController Car;
    int bonus = 100;
    int timePenalty = 10;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UIHandler.Instance.showPopup_helpFatherToFollowRule();
    }

    public void OnStartClicked()
    {
        StartCoroutine(WalkToCar());
    }

    IEnumerator WalkToCar()
    {
        Boy.SetAnimator(true);
        while (Boy.currentPosition.x < Car.currentPosition.x)
        {
            Boy.MoveToCar();
            yield return null;
        }
        Boy.SitInCar();
        UIHandler.Instance.showPopup_wearSeatBelt();
    }

    public void OnWearingSeatBelt()
    {
        ScoreManager.Instance.addScore_game1(bonus);
        StartCoroutine(DriveToSchool());
    }

    public void OnSkipSeatBelt()
    {
        ScoreManager.Instance.reduceScore_game1(timePenalty);
        StartCoroutine(DriveToSchool());
    }

    IEnumerator DriveToSchool()
    {
        Car.startAnimation();
        Car.StartMoving();
        yield return new WaitForSeconds(3);
        UIHandler.Instance.showPopup_schoolAhead();
    }

    public void OnSlowDown()
    {
        Car.SlowDown();
        ScoreManager.Instance.addScore_game1(bonus);
        LevelComplete();
    }

    public void OnSkipSlowDown()
    {
        ScoreManager.Instance.reduceScore_game1(timePenalty);
        LevelComplete();
    }

    // Ends as the walking game's last scene does.
    void LevelComplete()
    {
        if (Level1Controller.Instance != null)
            Level1Controller.Instance.OnLevelComplete();
        else
            UIHandler.Instance.showPopup_wellDone();
    }
}
