/*
 * Reacts to the player car entering a trigger zone on the road and, depending on the zone's Rule,
 * drives the level. It sets the respawn height through UpdateLastResetPos, shows info screens,
 * starts or stops scripted traffic, reports rule breaks to the UI controller and awards points.
 * Zones work in pairs: a trigger point announces or starts something, and another zone judges or
 * ends it. For several rules a zone schedules DisableCheckPoint three seconds ahead to award 100
 * points, and a check point hit before then cancels that through its parent's CancelInvoke.
 */
using UnityEngine;

public class TopDownRuleController : MonoBehaviour
{
    public Rules Rule;
    /// <summary>
    /// Marks the announcing or starting zone of a pair; false means the judging or ending zone.
    /// </summary>
    public bool IsTriggerPoint;
    /// <summary>
    /// For WorkAhead this marks the zone that compares speed against Arg, and for OldBridgeAhead it
    /// is copied into the player car's IsOldBridge flag.
    /// </summary>
    public bool IsSpeedTracker;
    /// <summary>
    /// When set, a break sends the player back to highwayPt instead of this zone's own height, and
    /// usually also stops and resets the ambulance.
    /// </summary>
    public bool ResetToHighway;
    /// <summary>
    /// Holds a per-rule value: the speed limit for WorkAhead trackers, a variant number for several
    /// rules, and the summary index for Summery.
    /// </summary>
    public float Arg;
    bool ruleBroke;
    /// <summary>
    /// DisableCheckPoint turns off this object's BoxCollider2D; the field may be left unset.
    /// </summary>
    public GameObject CheckPoint;
    /// <summary>
    /// Fixed respawn height on the highway, the same 166.5 that TopDownOtherCarController uses.
    /// </summary>
    float highwayPt = 166.5f;

    public event System.Action<Rules> OnRuleBreak;

    /// <summary>
    /// The speedometer is read each time this is used, so the value is the speed at the moment of
    /// entry.
    /// </summary>
    public float speed { get { return TopDownUIController.Instance.SpeedoMeter.CurrentSpeed; } }

    // Use this for initialization
    void Awake()
    {
    }

    void OnTriggerEnter2D(Collider2D c)
    {
        // Only the player's collider counts; any other object entering the zone is ignored.
        if (c.tag == "Player")
        {
            switch (Rule)
            {
                case Rules.SchoolAhead:
                    if (IsTriggerPoint)
                    {
                        // The respawn point is set 20 units below this zone's own y.
                        TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y - 20);

                        TopDownUIController.Instance.InfoScreen.ShowSchoolAhead();
                    }
                    else
                    {
                        // Arg 1 marks the zone that starts the school boy and the reward timer;
                        // with any other value, entering the zone is a break.
                        if (Arg == 1f)
                        {
                            Invoke("DisableCheckPoint", 3f);
                            TopDownCarLevelController.Instance.MoveSchoolBoy();
                        }
                        else
                        {
                            TopDownUIController.Instance.OnRuleBreak(Rule);
                            TopDownCarLevelController.Instance.ResetSchoolBoys();
                            // The parent must carry a TopDownRuleController. Cancelling its
                            // pending DisableCheckPoint removes the 100-point reward.
                            this.transform.parent.GetComponent<TopDownRuleController>().CancelInvoke();
                        }

                    }
                    break;

                case Rules.ZebraCrossing:
                    if (IsTriggerPoint)
                    {
                        // Invoke runs on scaled time, so pausing delays the reward. It calls the
                        // method by name, so renaming DisableCheckPoint breaks it with no compile
                        // error.
                        Invoke("DisableCheckPoint", 3f);

                        TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                        TopDownCarLevelController.Instance.MoveZebraCrossser();
                        TopDownUIController.Instance.InfoScreen.ShowZebraAhead();
                        // Leaving here keeps the trigger point from also reporting the break
                        // below.
                        break;
                    }

                    // Only a check point reaches this code: the break is reported, the crosser is
                    // reset and the parent's pending reward is cancelled.
                    TopDownUIController.Instance.OnRuleBreak(Rule);
                    TopDownCarLevelController.Instance.ResetZebraCrosser();
                    this.transform.parent.GetComponent<TopDownRuleController>().CancelInvoke();

                    break;

                case Rules.KnowYourSignal:
                    if (IsTriggerPoint)
                    {
                        Invoke("DisableCheckPoint", 3f);

                        TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                        TopDownUIController.Instance.InfoScreen.ShowSignalAhead();
                        // The signal starts at the same moment as the three-second reward timer.
                        TopDownCarLevelController.Instance.StartSignal();
                    }
                    else
                    {
                        TopDownUIController.Instance.OnRuleBreak(Rule);
                        this.transform.parent.GetComponent<TopDownRuleController>().CancelInvoke();
                        TopDownCarLevelController.Instance.ResetSignal();
                    }

                    break;

                case Rules.BreakDownCarOnLeft:

                    if (IsTriggerPoint)
                    {
                        TopDownUIController.Instance.InfoScreen.ShowObstacleInfo();
                    }
                    else
                    {
                        // Arg 0 and 2 mark zones that count as hitting the broken-down car, so
                        // they play the crash sound and report a break. Any other Arg marks a zone
                        // that was passed safely and is worth 100 points.
                        if (Arg == 0f || Arg == 2f)
                        {
                            AudioHandler.Instance.PlayCrashSound();

                            if (ResetToHighway)
                            {
                                TopDownCarLevelController.Instance.UpdateLastResetPos(highwayPt);
                            }
                            else
                            {
                                // Arg 0 respawns at this zone's y and Arg 2 ten units lower, so a
                                // zone at y 120 with Arg 2 gives 110.
                                TopDownCarLevelController.Instance.UpdateLastResetPos(Arg == 0 ? this.transform.position.y : this.transform.position.y - 10);
                            }

                            TopDownUIController.Instance.OnRuleBreak(Rule);
                        }
                        else
                        {
                            if (ResetToHighway)
                            {
                                TopDownCarLevelController.Instance.UpdateLastResetPos(highwayPt);
                                // Passing safely on the highway still stops and resets the
                                // ambulance.
                                TopDownCarLevelController.Instance.StopAmbulance();
                                TopDownCarLevelController.Instance.ResetAmbulance();
                            }
                            else
                            {
                                TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                            }

                            TopDownScoreManager.Instance.Increase(100);
                            TopDownScoreManager.Instance.UpdateLevelScores(0, 100);
                        }
                    }

                    break;

                case Rules.WorkAhead:

                    if (IsTriggerPoint)
                    {
                        // GetComponentsInChildren includes this object itself, and only the first
                        // speed tracker found supplies the limit that is shown.
                        TopDownRuleController[] controllers = this.gameObject.GetComponentsInChildren<TopDownRuleController>();
                        foreach (var controller in controllers)
                        {
                            if (controller.IsSpeedTracker)
                            {
                                TopDownUIController.Instance.InfoScreen.ShowWorkAhead(controller.Arg);
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (IsSpeedTracker)
                        {
                            // Arg is the limit: at speed 60 with Arg 50 the break is reported, and
                            // at exactly 50 the player scores 100.
                            if (speed > Arg)
                            {
                                if (ResetToHighway)
                                {
                                    TopDownCarLevelController.Instance.UpdateLastResetPos(highwayPt);
                                    TopDownCarLevelController.Instance.StopAmbulance();
                                    TopDownCarLevelController.Instance.ResetAmbulance();
                                    // On the highway, a speeding break also stops and resets the
                                    // slow car.
                                    TopDownCarLevelController.Instance.StopSlowCar();
                                    TopDownCarLevelController.Instance.ResetSlowCar();
                                }
                                else
                                {
                                    TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                                }

                                // The break is reported as SpeedLimit, not WorkAhead, so the popup
                                // shows the speed-limit message.
                                TopDownUIController.Instance.OnRuleBreak(Rules.SpeedLimit);
                            }
                            else
                            {
                                TopDownScoreManager.Instance.Increase(100);
                                TopDownScoreManager.Instance.UpdateLevelScores(0, 100);
                            }
                        }
                        else
                        {
                            // Entering a zone that is not a speed tracker counts as hitting the
                            // work site.
                            AudioHandler.Instance.PlayCrashSound();

                            // Arg 0 and Arg 1 both set the respawn point and reset the highway and
                            // slow cars, and Arg 1 also stops and resets the ambulance even off
                            // the highway.
                            if (Arg == 0)
                            {

                                if (ResetToHighway)
                                {
                                    TopDownCarLevelController.Instance.UpdateLastResetPos(highwayPt);
                                    TopDownCarLevelController.Instance.StopAmbulance();
                                    TopDownCarLevelController.Instance.ResetAmbulance();
                                }
                                else
                                {
                                    TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                                }

                                TopDownCarLevelController.Instance.ResetHighwayCar();
                                TopDownCarLevelController.Instance.ResetSlowCar();
                            }

                            if (Arg == 1)
                            {

                                if (ResetToHighway)
                                {
                                    TopDownCarLevelController.Instance.UpdateLastResetPos(highwayPt);
                                    TopDownCarLevelController.Instance.StopAmbulance();
                                    TopDownCarLevelController.Instance.ResetAmbulance();
                                }
                                else
                                {
                                    TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                                }

                                TopDownCarLevelController.Instance.StopAmbulance();
                                TopDownCarLevelController.Instance.ResetAmbulance();
                                TopDownCarLevelController.Instance.ResetHighwayCar();
                                TopDownCarLevelController.Instance.ResetSlowCar();

                            }

                            // This is checked after the Arg tests, so a parent with Arg 2
                            // overrides the respawn point with this zone's y minus 15 and calls
                            // ResetCar(false). The parent must carry a TopDownRuleController.
                            if (this.transform.parent.GetComponent<TopDownRuleController>().Arg == 2)
                            {
                                TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y - 15);
                                TopDownCarLevelController.Instance.ResetCar(false);
                            }

                            TopDownUIController.Instance.OnRuleBreak(Rule);
                        }
                    }
                    break;

                case Rules.Question2:
                    TopDownUIController.Instance.ShowQuestionScreen2();
                    // The zone deactivates itself, so the question screen opens once per
                    // activation.
                    this.gameObject.SetActive(false);
                    break;

                case Rules.Question3:
                    TopDownUIController.Instance.ShowQuestionScreen3();
                    this.gameObject.SetActive(false);
                    break;

                case Rules.WearSeatBelt:
                    TopDownCarLevelController.Instance.StopCar();
                    // The car is stopped and GotoGame is set before the popup opens, and the zone
                    // then turns off so it fires once.
                    TopDownUIController.Instance.SeatBeltScreen.GotoGame = true;
                    TopDownUIController.Instance.ShowSeatBeltpopup();
                    this.gameObject.SetActive(false);
                    break;

                case Rules.OvertakeSlowObject:

                    // The trigger point starts the slow car and sets the respawn point here, while
                    // the ending zone only stops the slow car.
                    if (IsTriggerPoint)
                    {
                        TopDownCarLevelController.Instance.StartSlowCar();
                        TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                    }
                    else
                    {
                        TopDownCarLevelController.Instance.StopSlowCar();
                    }
                    break;

                case Rules.Ambulance:
                    if (IsTriggerPoint)
                    {
                        TopDownCarLevelController.Instance.StartAmbulance();
                        // The respawn point here is the fixed highwayPt, not this zone's height.
                        TopDownCarLevelController.Instance.UpdateLastResetPos(highwayPt);
                        TopDownUIController.Instance.InfoScreen.ShowAmbulanceInfo();
                    }
                    else
                    {
                        TopDownCarLevelController.Instance.StopAmbulance();
                    }
                    break;

                case Rules.SlowDownOnSoiledPatch:
                    if (IsTriggerPoint)
                    {
                        TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                    }
                    else
                    {
                        // The check point judges by the car's IsMovingFast flag rather than a
                        // numeric limit: moving fast is a break, otherwise the player gets 100
                        // points.
                        if (TopDownCarLevelController.Instance.PlayerCar.IsMovingFast)
                        {
                            TopDownUIController.Instance.OnRuleBreak(Rule);
                        }
                        else
                        {
                            TopDownScoreManager.Instance.Increase(100);
                            TopDownScoreManager.Instance.UpdateLevelScores(0, 100);
                        }
                    }
                    break;

                case Rules.TalkingOnPhone:
                    // Both of these zones set the respawn point to their own y before opening
                    // their screen.
                    TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                    TopDownUIController.Instance.ShowPhoneRingScreen();
                    break;

                case Rules.FoggyRoad:
                    TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y);
                    TopDownUIController.Instance.ShowFoggyRoadScreen();
                    break;

                case Rules.LevelComplete:
                    TopDownUIController.Instance.ShowLevelComplete();
                    break;

                case Rules.NightTime:
                    TopDownCarLevelController.Instance.StopCar();
                    TopDownCarLevelController.Instance.StartCarLights();
                    // The player is sent to the fixed height 355: the car is stopped, its lights
                    // are turned on, the respawn point is set and ResetCar(false) is called.
                    TopDownCarLevelController.Instance.UpdateLastResetPos(355);
                    TopDownCarLevelController.Instance.ResetCar(false);
                    break;

                case Rules.OldBridgeAhead:

                    if (IsTriggerPoint)
                    {
                        // Respawn is 10 units above the zone. A zone with IsSpeedTracker set turns
                        // bridge mode on, and one without it turns bridge mode off and announces
                        // the end of the limit.
                        TopDownCarLevelController.Instance.UpdateLastResetPos(this.transform.position.y + 10);
                        TopDownCarLevelController.Instance.PlayerCar.IsOldBridge = IsSpeedTracker;
                        if (!IsSpeedTracker)
                        {
                            TopDownUIController.Instance.InfoScreen.ShowSpeedLimitEnd();
                        }
                    }
                    else
                    {
                        TopDownUIController.Instance.InfoScreen.ShowBridgeAhead();
                    }

                    break;

                case Rules.Highway:
                    // The trigger point turns highway mode on, zones with Arg 1 announce the
                    // highway, and other zones end it.
                    if (IsTriggerPoint)
                    {
                        TopDownCarLevelController.Instance.PlayerCar.IsHighway = true;
                    }
                    else
                    {
                        if (Arg == 1f)
                        {
                            TopDownUIController.Instance.InfoScreen.ShowHighwayAhead();
                        }
                        else
                        {
                            TopDownUIController.Instance.InfoScreen.ShowSpeedLimitEnd();
                            TopDownCarLevelController.Instance.PlayerCar.IsHighway = false;

                            // Leaving the highway while in the outer lanes, Lane1 or Lane4, counts
                            // as a highway rule break.
                            if (TopDownCarLevelController.Instance.PlayerCar.currentLane == Lane.Lane1 || TopDownCarLevelController.Instance.PlayerCar.currentLane == Lane.Lane4)
                            {
                                TopDownUIController.Instance.OnRuleBreak(Rule);
                            }
                        }
                    }
                    break;

                case Rules.HighwayYellow:
                    // The trigger point sets the yellow-line flag and the other zone clears it;
                    // this case reports no break.
                    if (IsTriggerPoint)
                    {
                        TopDownCarLevelController.Instance.PlayerCar.IsYellowLine = true;
                    }
                    else
                    {
                        TopDownCarLevelController.Instance.PlayerCar.IsYellowLine = false;
                    }
                    break;

                case Rules.OppMovingCar:
                    // Arg 1 drives the oncoming bridge car and Arg 2 the highway car. Start zones
                    // start them, and end zones stop the bridge car or reset the highway and slow
                    // cars; any other Arg does nothing.
                    if (IsTriggerPoint)
                    {
                        if (Arg == 1f)
                        {
                            TopDownCarLevelController.Instance.StartBridgeCar();
                        }
                        else if (Arg == 2)
                        {
                            TopDownCarLevelController.Instance.StartHighwayCar();
                        }
                    }
                    else
                    {
                        if (Arg == 1f)
                        {
                            TopDownCarLevelController.Instance.StopBridgeCar();
                        }
                        else if (Arg == 2)
                        {
                            TopDownCarLevelController.Instance.ResetHighwayCar();
                            TopDownCarLevelController.Instance.ResetSlowCar();
                        }
                    }
                    break;
                case Rules.Summery:
                    // Arg is truncated to int, so 2.0 and 2.9 both select summary 2, and the zone
                    // then deactivates so the summary is shown once.
                    TopDownUIController.Instance.ShowSummery((int)Arg);
                    this.gameObject.SetActive(false);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Invoke runs this by name three seconds after a zone schedules it. It turns off CheckPoint's
    /// collider so entering it later raises no trigger there, and it awards 100 points whether or
    /// not CheckPoint is set.
    /// </summary>
    void DisableCheckPoint()
    {
        if (CheckPoint != null)
        {
            CheckPoint.GetComponent<BoxCollider2D>().enabled = false;
        }

        TopDownScoreManager.Instance.Increase(100);
        TopDownScoreManager.Instance.UpdateLevelScores(0, 100);
    }

    /// <summary>
    /// This method shares its name with MonoBehaviour.CancelInvoke but cancels only pending
    /// DisableCheckPoint calls; check points call it on their parent to withdraw the reward.
    /// </summary>
    public void CancelInvoke()
    {
        base.CancelInvoke("DisableCheckPoint");
    }
}
