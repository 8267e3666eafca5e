/*
 * Drives the game's UI by switching screens, popups, tutorials and car buttons on or off, and
 * exposes itself through a static Instance for other scripts. When CarHandler reports a broken
 * rule, ShowPopup records it, plays the fail sound and, for most rules, runs show_CrossMark, which
 * flashes a cross mark for one second before calling the matching popup opener. PopupShown is
 * raised during that flow and lowered by the popups' continue handlers, such as
 * WalkOnFootpathPopup. ShowNotification chains two iTween scales so the text grows in and then
 * shrinks away.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Facebook.Unity;

using UnityEngine.SceneManagement;
using System.Xml.Serialization;

public class UIHandler : MonoBehaviour
{
    public Transform inGameController;
    public Transform HUD;

    //screens
    public Transform splashScreen;
    public Transform titleScreen;
    public Transform rulesScreen;
    public Transform cycleRulesScreen;

    public Transform popup_crossOnZebraCrossing;
    public Transform popup_walkOnFoothpath;
    public Transform popup_lookLeftRight;
    public Transform popup_knowYourSignal;
    public GameObject popup_signalAhead;
    public Transform popup_schoolAhead;
    public Transform popup_wearSeatBelt;
    public Transform popup_helpFatherToFollowRule;
    public Transform popup_level3Start;
    public Transform popup_level1Start;

    public Transform popup_haveASafeBikeRide;
    public Transform popup_crossBetweenParkedCars;
    public Transform popup_chooseAreaToPlay;
    public Transform popup_dontPlayCloseToRoad;
    public Transform popup_wellDone;
    public Transform popup_wellDoneContinue;
    public Transform popup_rideInCycleLane;
    public Transform popup_keepLeft;
    public Transform popup_maintainSafeDistance;
    public Transform popup_slowDown;
    public Transform popup_caughtByPolice;

    public Transform popup_cyclePuzzle;

    public Transform popup_phoneCall;
    public Transform popup_loudMusic;

    public Transform cross_mark;

    //car game
    public Transform popup_carGame_reachOfficeIn5Min;
    public Transform carGame_popupCollection;
    public Transform carGame_ruleScreen;

    public GameObject gamesLandingPage;
    public GameObject areUSurePopup;

    public Text NotificationText;
    public PlayerButtonController BrakeButton;
    public PlayerButtonController AcceleratorButton;

    public GameObject TutorialFinalCar;
    public GameObject TutorialBoyWalk;
    public Sprite tutorialBoyWalk_Sprite_App;

    public GameObject TutorialCycle;
    public Sprite tutorialCycle_Sprite_App;

    public GameObject TutorialCar;
    public GameObject Loader;


    /// <summary>
    /// Assigned in Awake with no duplicate check, so whichever UIHandler wakes last is the one
    /// every other script reaches.
    /// </summary>
    public static UIHandler Instance = null;

    /// <summary>
    /// Set true by show_CrossMark as soon as a rule-break flow starts; the popups' continue
    /// handlers set it back to false.
    /// </summary>
    public bool PopupShown;

    /// <summary>
    /// Stored by ShowPopup so showPopup_SlowDown, which runs a second later from the coroutine, can
    /// still tell which slow-down rule was broken.
    /// </summary>
    Rules currentRule;

    void Awake()
    {
        // The subscription happens only if CarHandler has already woken; if it wakes after this
        // object, its hit events never reach ShowPopup through this line.
        if (CarHandler.Instance != null)
        {
            CarHandler.Instance.OnPlayerHit += ShowPopup;
        }
        Instance = this;
        // Turning the collection on and straight off runs its components' wake-up once, so
        // CarGamePopups is initialised before showCarGamePopup uses it, while the collection stays
        // hidden.
        carGame_popupCollection.gameObject.SetActive(true);
        carGame_popupCollection.gameObject.SetActive(false);
        
    }

    /// <summary>
    /// The fail sound plays for every rule, including those that open nothing: None, ZebraCrossing,
    /// LightColorClothsAtNight, DontRushOnStret, LevelComplete and any unlisted value. The other
    /// cases queue their popup behind the one-second cross mark.
    /// </summary>
    public void ShowPopup(Rules ruleBroke)
    {
        currentRule = ruleBroke;
        AudioHandler.Instance.playLevelFail();

        switch (ruleBroke)
        {
            case Rules.None:
                break;
            case Rules.LookLeftRight:
                StartCoroutine(show_CrossMark(showPopup_lookLeftRight));
                break;
            case Rules.ZebraCrossing:
                break;
            case Rules.WalkOnFootpath:
                StartCoroutine(show_CrossMark(showPopup_walkOnFootpath));
                break;
            case Rules.DontPlayCloseToRoad:
            // Falls through, so crossing a double line marking shows the same popup as playing
            // close to the road.
            case Rules.DoubleLineMarkingCrossing:
                StartCoroutine(show_CrossMark(showPopup_dontPlayCloseToRoad));
                break;
            case Rules.DontCrossBetweenParkedCars:
            // Falls through, so walking along the main road reuses the
            // crossing-between-parked-cars popup.
            case Rules.WalkingAlongTheMainRoad:
                StartCoroutine(show_CrossMark(showPopup_crossBetweenParkedCars));
                break;
            case Rules.LightColorClothsAtNight:
                break;
            case Rules.DontRushOnStret:
                break;
            case Rules.KnowYourSignal:
                StartCoroutine(show_CrossMark(showPopup_knowYourSignal));
                break;
            case Rules.LevelComplete:
                break;
            case Rules.RideInCycleLane:
                StartCoroutine(show_CrossMark(showPopup_RideInCycleLane));
                break;
            case Rules.KeepLeft:
                StartCoroutine(show_CrossMark(showPopup_KeepLeft));
                break;
            case Rules.MainTainSafeDistance:
                StartCoroutine(show_CrossMark(showPopup_MainTainSafeDistance));
                break;
            // Both slow-down rules open the same popup; showPopup_SlowDown picks the wording from
            // currentRule.
            case Rules.SlowDownOnIntersaction:
                StartCoroutine(show_CrossMark(showPopup_SlowDown));
                break;
            case Rules.SlowDownOnZebraCrossing:
                StartCoroutine(show_CrossMark(showPopup_SlowDown));
                break;
            default:
                break;
        }
    }

    public void ShowLoader(bool flag)
    {
        Loader.SetActive(flag);
    }

    public void ShowIngameController()
    {

        inGameController.gameObject.SetActive(true);

    }
    public void gotoTitleScreen()
    {
        titleScreen.gameObject.SetActive(true);
    }
    public void ShowSplashScreen()
    {
        splashScreen.gameObject.SetActive(true);
    }

    public void gotoRulesScreen()
    {
        rulesScreen.gameObject.SetActive(true);
    }

    public void gotoCycleRuleScreen()
    {
        cycleRulesScreen.gameObject.SetActive(true);
    }

    public void showPopup_crossOnZebraCrossing()
    {
        popup_crossOnZebraCrossing.gameObject.SetActive(true);
    }

    public void showPopup_walkOnFootpath()
    {
        popup_walkOnFoothpath.gameObject.SetActive(true);
    }

    public void showPopup_lookLeftRight()
    {
        popup_lookLeftRight.gameObject.SetActive(true);
    }

    public void showPopup_knowYourSignal()
    {
        popup_knowYourSignal.gameObject.SetActive(true);
    }

    public void showPopup_schoolAhead()
    {
        popup_schoolAhead.gameObject.SetActive(true);
    }

    public void showPopup_wearSeatBelt()
    {
        popup_wearSeatBelt.gameObject.SetActive(true);
    }

    public void showPopup_level1Start(bool flag)
    {
        popup_level1Start.gameObject.SetActive(flag);
    }

    public void showPopup_level3Start()
    {
        popup_level3Start.gameObject.SetActive(true);
    }

    public void showPopup_helpFatherToFollowRule()
    {
        popup_helpFatherToFollowRule.gameObject.SetActive(true);
    }

    public void showPopup_haveASafeBikeRide()
    {
        popup_haveASafeBikeRide.gameObject.SetActive(true);
    }

    public void showPopup_crossBetweenParkedCars()
    {
        popup_crossBetweenParkedCars.gameObject.SetActive(true);
    }

    public void showPopup_dontPlayCloseToRoad()
    {
        popup_dontPlayCloseToRoad.gameObject.SetActive(true);
    }

    public void showPopup_chooseAreaToPlay()
    {
        popup_chooseAreaToPlay.gameObject.SetActive(true);
    }

    public void showPopup_wellDone()
    {
        popup_wellDone.gameObject.SetActive(true);
    }
    public void showPopup_RideInCycleLane()
    {
        popup_rideInCycleLane.gameObject.SetActive(true);
    }
    public void showPopup_KeepLeft()
    {
        popup_keepLeft.gameObject.SetActive(true);
    }
    public void showPopup_MainTainSafeDistance()
    {
            popup_maintainSafeDistance.gameObject.SetActive(true);
    }
    public void showPopup_SlowDown()
    {
        popup_slowDown.gameObject.SetActive(true);
        // Passes true for SlowDownOnIntersaction and false otherwise, so a SlowDownOnZebraCrossing
        // break gets the second message.
        popup_slowDown.GetComponent<CycleSlowDownPopup>().SetMessage(currentRule == Rules.SlowDownOnIntersaction);
    }
    public void showPopup_CyclePuzzle()
    {
        popup_cyclePuzzle.gameObject.SetActive(true);
    }
    public void showPopup_CaughtByPolice(Rules rule)
    {
        popup_caughtByPolice.gameObject.SetActive(true);
        // The title comes from the rule argument, not from currentRule, so callers choose it
        // directly.
        popup_caughtByPolice.GetComponent<CaughtByPolicePopup>().SetTitle(rule);
    }

    public void showPopup_phoneCall()
    {
        popup_phoneCall.gameObject.SetActive(true);
    }

    public void showPopup_LoudMusic()
    {
        popup_loudMusic.gameObject.SetActive(true);
    }
    

    public void showPopup_welldoneContinue()
    {
        popup_wellDoneContinue.gameObject.SetActive(true);
    }

    #region car game
    public void showCarGameRuleScreen()
    {
        carGame_ruleScreen.gameObject.SetActive(true);
    }

    public void showPopup_carGame_reachOfficeIn5Min()
    {
        popup_carGame_reachOfficeIn5Min.gameObject.SetActive(true);
    }

    public void showCarGamePopup(Rules rule)
    {
        // Showing and picking the car-game popup is left entirely to CarGamePopups.showForRule.
        carGame_popupCollection.GetComponent<CarGamePopups>().showForRule(rule);
    }
    #endregion

    public void showLandingPage()
    {
        gamesLandingPage.SetActive(true);
    }

    public void showAreUSurePopup()
    {
        areUSurePopup.SetActive(true);
    }

    public void gotoGame()
    {
    }

    /// <summary>
    /// Raises PopupShown, shows the cross mark, and after one second hides it and calls the popup
    /// opener. WaitForSeconds uses scaled time, so a zero timeScale holds the popup back, and
    /// deactivating this object during the wait stops the coroutine so the popup never opens.
    /// </summary>
    IEnumerator show_CrossMark(System.Action callback)
    {
        PopupShown = true;
        cross_mark.gameObject.SetActive(true);
        yield return new WaitForSeconds(1);
        cross_mark.gameObject.SetActive(false);
        callback();
    }

    public void ShowNotification(string s)
    {
        NotificationText.text = s;
        // Grows the text to full size over 1.5 s with an exponential ease-in; OnTextScaleDone then
        // shrinks it over another 1.5 s, so a notification is on screen for about three seconds.
        iTween.ScaleTo(NotificationText.gameObject, iTween.Hash("scale", Vector3.one, "easetype", iTween.EaseType.easeInExpo, "time", 1.5, "oncomplete", (System.Action)OnTextScaleDone));
    }

    public void ShowCarControlButton(bool flag)
    {
        BrakeButton.gameObject.SetActive(flag);
        AcceleratorButton.gameObject.SetActive(flag);
    }

    public void ShowFinalCarTutorial(bool flag)
    {
        TutorialFinalCar.SetActive(flag);
    }

    public void ShowCycleTutorial(bool flag)
    {
        // The sprite is set on every call, even when flag hides the tutorial.
        TutorialCycle.GetComponent<Image>().sprite = tutorialCycle_Sprite_App;
        TutorialCycle.SetActive(flag);
    }
     
    public void ShowBoyWalkTutorial(bool flag)
    {
        TutorialBoyWalk.GetComponent<Image>().sprite = tutorialBoyWalk_Sprite_App;
        TutorialBoyWalk.SetActive(flag);
    }  

    public void ShowCarTutorial(bool flag)
    {
        TutorialCar.SetActive(flag);
    }
    
    public void ShowPopup_SignalAhead()
    {
        popup_signalAhead.SetActive(true);
    }

    void OnTextScaleDone()
    {
        Debug.Log("Scale Down");
        // Second half of the notification tween: shrinks the text back to zero scale with the same
        // easing and time.
        iTween.ScaleTo(NotificationText.gameObject, iTween.Hash("scale", Vector3.zero, "easetype", iTween.EaseType.easeInExpo, "time", 1.5));
    }
}
