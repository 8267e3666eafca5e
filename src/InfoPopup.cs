/*
 * Slides an info banner in and out, showing a road-sign logo and a message. Each Show method sets
 * the sprite and text, chooses how long the banner stays, and calls SlideIn. iTween moves
 * SlideGroup to x = 0 over AnimTime. When that move ends, SlideOut waits slideWait seconds and
 * moves it back to the resting x. Start reads that resting x from SlideTo and places the banner
 * there, so it begins hidden.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InfoPopup : MonoBehaviour {

    public GameObject SlideGroup;
    public Image Logo;
    public Text InfoText;

    public Sprite SchoolLogo;
    public Sprite HighwayLogo;
    public Sprite WorkLogo;
    public Sprite MarketLogo;
    public Sprite BridgeLogo;
    public Sprite SignalLogo;
    public Sprite ZebraLogo;
    public Sprite AmbulanceLogo;
    public Sprite ObstacleLogo;
    public Sprite SpeedLimitLogo;

    public GameObject SlideTo;

    public float AnimTime;

    /// <summary>
    /// Seconds the banner stays at x = 0 before sliding out: 0 for every message except ShowActNow,
    /// which uses 1.
    /// </summary>
    float slideWait = 0f;

    /// <summary>
    /// Resting x of the banner, copied from SlideTo in Start; SlideOutWait returns the banner here.
    /// </summary>
    float slideVal;
    string SchoolString = "School Ahead";
    string HighwayString = "Highway Ahead. Speed limit 100kph.";
    /// <summary>
    /// The {0} is filled by string.Format, e.g. Val 40 gives "Work in progress. Speed limit 40kph."
    /// </summary>
    string WorkString = "Work in progress. Speed limit {0}kph.";
    string MarketString = "Market Ahead";
    string BridgeString = "Bridge Ahead. Speed limit 80kph.";
    string SignalString = "Signal Ahead";
    string ZebraString = "Zebra Crossing Ahead";
    string AmbulanceString = "Give way to Ambulance";
    string ObstacleString = "Broken down car Ahead";
    string SpeedLimitEndString = "Speed Limit ends.";
    string ActNowString = "Ambulance approaching. Act now.";


    // Use this for initialization
    void Start ()
    {
        // Both this value and the position set below come from SlideTo's world-space x, so the
        // banner's rest point and start point are the same.
        slideVal = SlideTo.GetComponent<RectTransform>().position.x;
        Vector3 tmp = SlideGroup.transform.position;
        tmp.x = SlideTo.transform.position.x;
        SlideGroup.transform.position = tmp;
    }

    void Update()
    {
        // Pressing Space shows the school banner.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            ShowSchoolAhead();
        }
    }

    public void ShowSchoolAhead()
    {
        Logo.sprite = SchoolLogo;
        InfoText.text = SchoolString;
        slideWait = 0f;
        SlideIn();
    }
    public void ShowHighwayAhead()
    {
        Logo.sprite = HighwayLogo;
        InfoText.text = HighwayString;
        slideWait = 0f;
        SlideIn();
    }
    public void ShowWorkAhead(float Val)
    {
        Logo.sprite = WorkLogo;
        // Val is a float, so a value such as 40.5 shows as "40.5kph".
        InfoText.text = string.Format(WorkString, Val);
        slideWait = 0f;
        SlideIn();
    }
    public void ShowObstacleAhead(int Val)
    {
        Logo.sprite = WorkLogo;
        InfoText.text = string.Format(WorkString, Val);
        slideWait = 0f;
        SlideIn();
    }
    public void ShowMarketAhead()
    {
        Logo.sprite = MarketLogo;
        InfoText.text = MarketString;
        slideWait = 0f;
        SlideIn();
    }
    public void ShowBridgeAhead()
    {
        Logo.sprite = BridgeLogo;
        InfoText.text = BridgeString;
        slideWait = 0f;
        SlideIn();
    }
    public void ShowAmbulanceInfo()
    {
        Logo.sprite = AmbulanceLogo;
        InfoText.text = AmbulanceString;
        slideWait = 0f;
        SlideIn();
    }
    public void ShowObstacleInfo()
    {
        Logo.sprite = ObstacleLogo;
        InfoText.text = ObstacleString;
        slideWait = 0f;
        SlideIn();
    }
    public void ShowSignalAhead()
    {
        Logo.sprite = SignalLogo;
        InfoText.text = SignalString;
        slideWait = 0f;
        SlideIn();
    }
    public void ShowZebraAhead()
    {
        Logo.sprite = ZebraLogo;
        InfoText.text = ZebraString;
        slideWait = 0f;
        SlideIn();
    }

    public void ShowSpeedLimitEnd()
    {
        Logo.sprite = SpeedLimitLogo;
        InfoText.text = SpeedLimitEndString;
        slideWait = 0f;
        SlideIn();
    }

    public void ShowActNow()
    {
        Logo.sprite = AmbulanceLogo;
        InfoText.text = ActNowString;
        // This is the only message that stays on screen, for one second, before sliding out.
        slideWait = 1f;
        SlideIn();
    }

    void SlideIn()
    {
        // SlideOut runs when this move finishes, so the wait time is counted from the moment the
        // banner arrives at x = 0.
        iTween.MoveTo(SlideGroup, iTween.Hash("x", 0, "time", AnimTime, "oncomplete", (Action)SlideOut));
    }

    void SlideOut()
    {
        StartCoroutine(SlideOutWait());
    }

    IEnumerator SlideOutWait()
    {
        yield return new WaitForSeconds(slideWait);
        // No completion callback is set here, so the banner simply rests at slideVal until the
        // next Show call.
        iTween.MoveTo(SlideGroup, iTween.Hash("x", slideVal, "time", AnimTime));
    }
}
