/*
 * Runs a quiz of MCQConroller cards in a scroll view, then hands control back to the top-down car
 * level. Start loads a text resource, shuffles its lines onto the cards and subscribes to each
 * card's answer event. That event counts right and wrong answers and unlocks the next-question
 * button. Each next press moves the pointer and centres the following card; after the last card,
 * it records Score and shows the seat-belt popup. ShowWellDone reopens the popup on a well-done
 * screen, which closes when the player's car accelerates or OK is pressed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class MCQPopup : MonoBehaviour
{
    public int Score
    {
        get
        {
            // Each right answer adds 100 and each wrong one takes 50; for example, 3 right and 2
            // wrong gives 300 - 100 = 200.
            return CorrectCount * 100 - WrongCount * 50;
        }
    }

    public GameObject QuestionGrp, PreQueGrp, WellDoneGrp, WellDoneWeb, WellDoneMobile;

    public List<MCQConroller> McqList;

    public Button NextButton;//next button on Pre question screen.

    public Button NextQuestionButton;//next button on main mcq question screen.

    public Button WelldoneOkButton;//ok button on well done screen.

    public GameObject ClickHere;
    public ScrollRectEnsureVisible Scroll;

    public List<GameObject> McqPointers;

    public int CorrectCount;
    public int WrongCount;

    private int currentQuestion;

	public string fileName;

    bool isWellDoneShown;

    List<string> mcqSet = new List<string>();

    private float ipadHeight = 618f;

    void Awake()
    {
        // Listeners are added once in Awake, so enabling the popup again does not duplicate them.
        NextButton.onClick.AddListener(OnNextButtonClicked);
        NextQuestionButton.onClick.AddListener(GoToNextQuestion);
        WelldoneOkButton.onClick.AddListener(OnWellDoneOkClicked);
    }

    void Start()
    {
        ReadFromFile();

        foreach (var item in McqList)
        {
            item.OnAnswerSelected += OnAnswerSelected;

            // On iPad, each card's height is set to ipadHeight and its width is kept.
            if (TopDownCarLevelController.Instance.Ipad)
            {
                RectTransform option = item.GetComponent<RectTransform>();
                option.sizeDelta = new Vector2(option.sizeDelta.x, ipadHeight);
            }
        }

        if (TopDownCarLevelController.Instance.Ipad)
        {
            Scroll.GetComponent<RectTransform>().localPosition = new Vector3(0, 33, 0);
            QuestionGrp.SetActive(false);
        }

        // QuestionGrp ends up shown on every path, including after the iPad branch.
        QuestionGrp.SetActive(true);
        WellDoneGrp.SetActive(false);

        WellDoneWeb.SetActive(TopDownCarLevelController.Instance.IsWeb);
        WellDoneMobile.SetActive(!TopDownCarLevelController.Instance.IsWeb);

        MovePointerToCurrent();
        NextQuestionButton.interactable = false;
        CorrectCount = 0;
        ClickHere.SetActive(false);
    }

    private void Update()
    {
        // Polled every frame: once the well-done screen is up, the first frame the player car
        // accelerates restarts the car and closes the popup.
        if (isWellDoneShown && TopDownCarLevelController.Instance.PlayerCar.isAccelarating)
        {
            WellDoneGrp.SetActive(false);
            TopDownCarLevelController.Instance.StartCar();
            isWellDoneShown = false;
            gameObject.SetActive(false);
        }
    }

    void OnAnswerSelected(bool right)
    {
        NextQuestionButton.interactable = true;
        if (right)
        {
            CorrectCount++;
        }
        else
        {
            WrongCount++;
        }
    }

    void ReadFromFile()
    {
        // Loads fileName from a Resources folder; if the asset is missing or not text, mcq_xml is
        // null and the next line throws.
        TextAsset mcq_xml = Resources.Load(fileName) as TextAsset;
        string textValue = mcq_xml.text;

        // One question per line, with fields separated by '/', in the layout
        // MCQConroller.UpdateText reads.
        mcqSet = textValue.Split('\n').ToList();

        var filledCards = new List<int>();

        // xml has extra '\n' at the end whose length is 0 
        if (string.IsNullOrEmpty(mcqSet[mcqSet.Count - 1]))
        {
            mcqSet.RemoveAt(mcqSet.Count - 1);
        }

        int list_length = mcqSet.Count;

        // Line i goes to a random card, found by drawing indices until one is unused. McqList
        // needs at least as many cards as lines, or McqList[index] goes out of range; with more
        // cards than lines, the extra cards keep their existing text.
        for (int i = 0; i < list_length; i++)
        {
            int index;
            do
            {
                index = UnityEngine.Random.Range(0, list_length);
            }
            while (filledCards.Contains(index));

            var option = mcqSet[i].Split('/').ToList();

            McqList[index].UpdateText(option);

            filledCards.Add(index);
        }
    }

    void OnNextButtonClicked()
    {
        AudioHandler.Instance.playButtonSound();
    }

    void OnWellDoneOkClicked()
    {
        MoveToGame();

    }

    void MoveToGame()
    {
        gameObject.SetActive(false);
        // The popup is hidden before the level starts.
        TopDownCarLevelController.Instance.StartLevel();

        //if on first time  MCQ these's first time tutorial.
        if (fileName == "mcq1")
        {
            TopDownUIController.Instance.TutorialScreen.ShowArrowScreen(true);
        }
    }
    void GoToNextQuestion()
    {
        NextQuestionButton.interactable = false;

        currentQuestion++;
        MovePointerToCurrent();

        // Moves on while cards remain and testing mode is off; with Testing set, the quiz ends
        // after the first next press.
        if (currentQuestion < McqList.Count && !TopDownCarLevelController.Instance.Testing)
        {
            Scroll.CenterOnItem(McqList[currentQuestion].GetComponent<RectTransform>());
        }
        else
        {
            // Records the quiz Score, with 0 as the second argument.
            TopDownScoreManager.Instance.UpdateLevelScores(Score, 0);

            gameObject.SetActive(false);
            TopDownUIController.Instance.ShowSeatBeltpopup();
        }
        AudioHandler.Instance.playButtonSound();
    }

    void MovePointerToCurrent()
    {
        for (int i = 0; i < McqPointers.Count; i++)
        {
            // Only the pointer whose index matches currentQuestion stays on; past the last card,
            // none is shown.
            McqPointers[i].SetActive(i == currentQuestion);
        }
    }

    public void ShowWellDone()
    {
        gameObject.SetActive(true);
        QuestionGrp.SetActive(false);
        WellDoneGrp.SetActive(true);
        isWellDoneShown = true;
        TopDownHUDControler.Instance.ShowMobileButton(true);
    }

    void OnEnable()
    {
        // SideWayControls is false exactly while this popup is enabled, and OnDisable sets it back
        // to true.
        TopDownCarLevelController.Instance.PlayerCar.SideWayControls = false;
    }

    void OnDisable()
    {
        TopDownCarLevelController.Instance.PlayerCar.SideWayControls = true;
    }

}
