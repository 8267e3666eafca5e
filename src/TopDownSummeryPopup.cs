/*
 * Shows the end-of-level and end-of-run score summaries. UpdateSummery(arg) picks the view: 1 to 3
 * show the panel for that level with the score manager's current level scores, and 0 shows the
 * final table built from the three MCQ screens and the score manager's hurdle bins. The continue
 * button adds the level's scores to the totals and opens the next question screen, or after level
 * 3 reopens this popup as the final summary. Restart drops the level's scores and restarts the
 * car.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopDownSummeryPopup : MonoBehaviour
{
	public Text Mcq, Obstecle, Total, ButtonText;
	public Button NextButton, RestartButton, FinalSummeryOkButton;

    /// <summary>
    /// Last arg passed to UpdateSummery; OnOkClicked reads it to decide where to go once the popup
    /// closes.
    /// </summary>
    int currentArg;
    public GameObject Summery1, Summery2, Summery3, FinalSummery, LevelSummery;
    public Text CQ1, CQ2, CQ3, WQ1, WQ2, WQ3, CH1, CH2, CH3, WH1, WH2, WH3, SQ1, SQ2, SQ3, SH1, SH2, SH3, FinalTotal;
    public VerticalLayoutGroup FinalLayOutGrp, SummeryLayoutGrp;

	#region FunctionDefination
    /// <summary>
    /// Indexed like arg, so slot 0, the final summary, has no name.
    /// </summary>
    string[] names = new string[] { string.Empty, "CITY LIMIT", "OLD BRIDGE", "HIGHWAY" };
    void Awake()
	{
        NextButton.onClick.AddListener (OnOkClicked);
        RestartButton.onClick.AddListener (OnRestartClicked);
        FinalSummeryOkButton.onClick.AddListener (OnFinalSummeryOkClicked);
    }

    void OnEnable ()
    {
        AudioHandler.Instance.TopdownBGPlay ();

        // The level controller's Ipad flag selects tighter spacing for both layout groups.
        if (TopDownCarLevelController.Instance.Ipad)
        {
            FinalLayOutGrp.spacing = 25f;
            SummeryLayoutGrp.spacing = 0f;
        }
        else
        {
            FinalLayOutGrp.spacing = 49f;
            SummeryLayoutGrp.spacing = 40f;
        }

        // Turning each layout group off and on again makes it lay out its children again with the
        // spacing just set.
        SummeryLayoutGrp.enabled = false;
        SummeryLayoutGrp.enabled = true;
        FinalLayOutGrp.enabled = false;
        FinalLayOutGrp.enabled = true;
    }

    public void UpdateSummery (int arg)
    {
        // Any arg other than 0 shows the level panel, and a value outside 1 to 3 leaves all three
        // level headers hidden.
        bool isFinal = (arg == 0);

        currentArg = arg;
        FinalSummery.SetActive (isFinal);
        LevelSummery.SetActive (!isFinal);

        if (isFinal)
        {
            // Activated here because the final view is reached from OnOkClicked, which has just
            // deactivated this popup; level views are activated by ShowSummery.
            gameObject.SetActive (true);
            UpdateFinalSummery();
        }
        else
        {
            Summery1.SetActive (arg == 1);
            Summery2.SetActive (arg == 2);
            Summery3.SetActive (arg == 3);

            Mcq.text = TopDownScoreManager.Instance.McqScore.ToString ();
            Obstecle.text = TopDownScoreManager.Instance.ObstacleScore.ToString ();
            Total.text = TopDownScoreManager.Instance.TotalScore.ToString ();
            // After level 3 the button leads to the final table instead of another question
            // screen.
            ButtonText.text = arg == 3 ? "CHECK TOTAL SCORE" : "CONTINUE";
        }
    }

    void OnRestartClicked ()
    {
        // false drops this level's MCQ and obstacle scores instead of adding them to the totals
        // before the car restarts.
        TopDownScoreManager.Instance.ResetLevelScore (false);
        TopDownCarLevelController.Instance.StartCar ();

        gameObject.SetActive (false); 
        AudioHandler.Instance.playButtonSound ();
    }
	void OnOkClicked ()
	{
        // The default true adds the level's scores to McqTotal and ObstacleTotal before clearing
        // them.
        TopDownScoreManager.Instance.ResetLevelScore ();

        gameObject.SetActive (false);
        // Level 1 leads to question screen 2, level 2 to screen 3, and level 3 to the final
        // summary.
        if (currentArg == 1)
        {
            TopDownUIController.Instance.ShowQuestionScreen2 ();
        }
        else if (currentArg == 2)
        {
            TopDownUIController.Instance.ShowQuestionScreen3 ();
        }
        else if (currentArg == 3)
        {
            UpdateSummery (0);
        }

        AudioHandler.Instance.playButtonSound ();
    }

    /// <summary>
    /// Fills the final table with the correct count, wrong count and score from each MCQ screen,
    /// and the right count, wrong count and hurdle sum for each level.
    /// </summary>
    void UpdateFinalSummery ()
    {
        CQ1.text = TopDownUIController.Instance.McqScreen1.CorrectCount.ToString();
        CQ2.text = TopDownUIController.Instance.McqScreen2.CorrectCount.ToString();
        CQ3.text = TopDownUIController.Instance.McqScreen3.CorrectCount.ToString();
        WQ1.text = TopDownUIController.Instance.McqScreen1.WrongCount.ToString();
        WQ2.text = TopDownUIController.Instance.McqScreen2.WrongCount.ToString();
        WQ3.text = TopDownUIController.Instance.McqScreen3.WrongCount.ToString();
        SQ1.text = TopDownUIController.Instance.McqScreen1.Score.ToString();
        SQ2.text = TopDownUIController.Instance.McqScreen2.Score.ToString();
        SQ3.text = TopDownUIController.Instance.McqScreen3.Score.ToString();

        CH1.text = TopDownScoreManager.Instance.RightHurdleCount1.ToString();
        CH2.text = TopDownScoreManager.Instance.RightHurdleCount2.ToString();
        CH3.text = TopDownScoreManager.Instance.RightHurdleCount3.ToString();
        WH1.text = TopDownScoreManager.Instance.WrongHurdleCount1.ToString();
        WH2.text = TopDownScoreManager.Instance.WrongHurdleCount2.ToString();
        WH3.text = TopDownScoreManager.Instance.WrongHurdleCount3.ToString();
        SH1.text = TopDownScoreManager.Instance.HurdleScore1.ToString();
        SH2.text = TopDownScoreManager.Instance.HurdleScore2.ToString();
        SH3.text = TopDownScoreManager.Instance.HurdleScore3.ToString();

        // The grand total comes from these per-screen and per-level sums, not from McqTotal and
        // ObstacleTotal; e.g. MCQ scores 30, 20, 40 and hurdle sums -50, 0, 50 give 90 + 0 = 90.
        int totalQ = TopDownUIController.Instance.McqScreen1.Score + TopDownUIController.Instance.McqScreen2.Score + TopDownUIController.Instance.McqScreen3.Score;
        int totalH = TopDownScoreManager.Instance.HurdleScore1 + TopDownScoreManager.Instance.HurdleScore2 + TopDownScoreManager.Instance.HurdleScore3;

        FinalTotal.text = (totalQ + totalH).ToString();
    }

    void OnFinalSummeryOkClicked ()
    {
        // Closes the summary before the level-complete screen, which also stops the car.
        gameObject.SetActive (false);
        TopDownUIController.Instance.ShowLevelComplete ();
    }
	#endregion
}
