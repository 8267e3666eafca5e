/*
 * Runs the ball-boy level. It subscribes to the boy's and the car's events, starts a 120 timer on
 * the HUD, and walks the boy forward for four seconds before offering the area-choice popup.
 * Choosing the road sends the boy right, and his car trigger places the car 20 above him in z and
 * starts it moving down. A hit shows a rule popup, stops the coroutines and resets both. Choosing
 * the park walks him there and shows well done five seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using Assets.UltimateIsometricToolkit.Scripts.Core;
using UnityEngine;

public class BallBoyLevelConroller : MonoBehaviour
{
    public BallBoyController BallBoy;
    public IsoTransform Ball;
    public PlayerCarController Car;

    bool chooseAreaShown;

    bool isPopupActive;

    public static BallBoyLevelConroller Instance;

    void Awake()
    {
        Instance = this;
        BallBoy.OnBoyRichedRoad += OnBoyReachedRoad;
        BallBoy.OnCarTriggered += OnCarTriggered;
        Car.OnCarHitPlayer += OnCarHitPlayer;
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(StartGame());
        HUD.Instance.startTimer(120);
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator StartGame()
    {
        float t = 0;

        // t adds up frame times, so the forward walk lasts about four seconds at any frame rate.
        while(t < 4)
        {
            t += Time.deltaTime;
            MoveBoyForward();
            yield return null;
        }

        // If a road walk began during those seconds, the choice popup is not offered.
        if (BallBoy.isMovingToRoad)
            yield break;

        ShowChooseAreaPopup();
    }


    void ShowChooseAreaPopup()
    {
        if (BallBoy.isMovingToRoad)
            return;


        BallBoy.IsPopupShown = true;
        chooseAreaShown = true;
        UIHandler.Instance.showPopup_chooseAreaToPlay();
        BallBoy.ResetBoy();
    }

    void OnBoyReachedRoad()
    {
    }
    public void OnCarHitPlayer()
    {
        Debug.Log("car hit");
        Car.StopMoving();

        // A hit before the area choice was shown reports walking along the main road, and a hit
        // after it reports crossing double line markings.
        UIHandler.Instance.ShowPopup(chooseAreaShown ? Rules.DoubleLineMarkingCrossing : Rules.WalkingAlongTheMainRoad);
        // Stops the walk that would offer the area choice under this popup.
        StopAllCoroutines();
        BallBoy.IsPopupShown = true;
        Car.ResetPostion();
        BallBoy.ResetBoy();
    }



    void OnCarTriggered()
    {
        // Starts the car 20 units past the boy in z so it drives down toward him.
        Car.SetZPosition(BallBoy.currentPosition.z + 20f);
        Car.IsMovingDown = true;
        Car.StartMoving();
    }

    public void OnRoadPlayChosen()
    {
        BallBoy.IsPopupShown = false;
        BallBoy.MoveToRoad(true);
    }

    public void OnParkPlayChosen()
    {
        BallBoy.IsPopupShown = false;
        BallBoy.PlayInPark();
        StartCoroutine(ShowWellDone());
    }



    public void OnDontCrossInParkedCarContinue()
    {
        BallBoy.IsPopupShown = false;

        StartCoroutine(StartGame());
    }

    public void OnDontPlayCloseRoadContinue()
    {
        BallBoy.IsPopupShown = false;
        StartCoroutine(StartGame());
    }

    IEnumerator ShowWellDone()
    {
        CancelInvoke("ShowChooseAreaPopup");
        if (Level1Controller.Instance != null)
            Level1Controller.Instance.RewardBonus();
        yield return new WaitForSeconds(5);
        UIHandler.Instance.showPopup_wellDone();
        HUD.Instance.stopTimer ();
    }

    public void MoveBoyToRoad()
    {
        BallBoy.MoveToRoad(true);
    }
    

    public void MoveBoyForward()
    {
        BallBoy.MoveBoyForward();
    }
}
