/*
 * Steps the top-down car level through its intro screens: title, terms with agree and disagree
 * toggles, a terms warning, instruction images, and the rules. The rules' next button hands over
 * to TopDownUIController's first question screen. Each Show method switches only the screens it
 * names, and the toggle callbacks drive the terms branch through Invokes delayed by 1 s. An arrow
 * screen, shown later from outside, is dismissed with the up arrow key.
 */
using UnityEngine.UI;
using UnityEngine;

public class TopDownCarTutorialScreen : MonoBehaviour {

	// ========== SCREENS ==========
	public GameObject TitleScreen;
    public GameObject RuleScreen;
    public GameObject TermsScreen;
	public GameObject TermsWarningScreen;
    public GameObject TutorialScreen;
	public GameObject ArrowScreen;
	// ========== BUTTONS ==========
    public Button RuleNextButton;
    public Button TutorialNextButton;
    public Button TitleNextButton;
	public GameObject TextBoxReset;
	// ========== OTHER ==========
	public Toggle Agree;
	public Toggle Disagree;
	public RectTransform scrollRect;
    Image instructionImage;
    public Sprite Instruction1;
    public Sprite Instruction2;
    public Sprite Instruction3;
    public Sprite Instruction4;
    const string termsAgreed = "TERMS_AGREED";
	bool isArrowShown;
    /// <summary>
    /// Instruction page counter; it starts at 1 and only grows.
    /// </summary>
    int currentInst = 1;

    // Use this for initialization
    void Start () {

		RuleNextButton.onClick.AddListener(OnRuleNextClicked);
		TutorialNextButton.onClick.AddListener(OnTutorialNextClicked);
		TitleNextButton.onClick.AddListener(OnTitleNextClicked);

        instructionImage = TutorialScreen.GetComponent<Image>();
        ShowTitleScreen();
    }
	
	// Update is called once per frame
	void Update () {
		// The up arrow closes the arrow screen only while it is flagged as shown.
		if(Input.GetKeyDown(KeyCode.UpArrow)&& isArrowShown){
			ShowArrowScreen (false);
			}
	}

	void ShowTitleScreen()
	{
		TopDownHUDControler.Instance.ResetSound ();
		TopDownHUDControler.Instance.Hide ();
		TutorialScreen.SetActive (false);
		RuleScreen.SetActive (false);
		TermsWarningScreen.SetActive (false);
		TitleScreen.SetActive (true);
	}

	void ShowTermsScreen()
	{
		TopDownHUDControler.Instance.ShowMobileButton (false);
		Debug.Log ("Terms");
		// Clearing both toggles and moving the scroll content back to the origin makes each visit
		// need a fresh choice. The text box is cycled off and on 0.1 s later.
		Agree.isOn = false;
		Disagree.isOn = false;
		scrollRect.localPosition= Vector3.zero;
		TitleScreen.SetActive (false);
		TermsScreen.SetActive (true);
		Invoke ("ResetTextBox", 0.1f);

	}
	void ResetTextBox(){
		TextBoxReset.SetActive (false);
		TextBoxReset.SetActive (true);

	}
	void ShowTermsWarningScreen()
	{
		TermsScreen.SetActive (false);
		TermsWarningScreen.SetActive (true);
	}


	void ShowRuleScreen()
	{
		TitleScreen.SetActive (false);
		TutorialScreen.SetActive (false);
		RuleScreen.SetActive (true);
	}

	void ShowTutorialScreen()
	{
		Debug.Log ("ShowTutorialScreen :: ");
		TermsScreen.SetActive (false);
		TitleScreen.SetActive (false);
		RuleScreen.SetActive (false);
		TutorialScreen.SetActive (true);
	}

	void OnRuleNextClicked()
	{
		TopDownUIController.Instance.ShowQuestionScreen1();
		AudioHandler.Instance.playButtonSound ();
		gameObject.SetActive (false);
	}

	void OnTitleNextClicked()
	{
        ShowTermsScreen();
		AudioHandler.Instance.playButtonSound ();
		TopDownHUDControler.Instance.Show ();
	}

	/// <summary>
	/// Each click advances one page. Page 2 shows Instruction2, and page 3 shows Instruction3 on
	/// web and Instruction4 otherwise. Page 4 opens the rule screen, and later clicks only play the
	/// sound.
	/// </summary>
	void OnTutorialNextClicked()
	{
        currentInst++;
        if (currentInst == 2)
        {
            instructionImage.sprite = Instruction2;
        }
        else if (currentInst == 3)
        {
			if (TopDownCarLevelController.Instance.IsWeb) {
				instructionImage.sprite = Instruction3;
			} else {
				instructionImage.sprite = Instruction4;
			}

        }
        else if (currentInst == 4)
        {
            ShowRuleScreen();
        }
		AudioHandler.Instance.playButtonSound ();
	}

	/// <summary>
	/// flag true comes from agreeing, false from disagreeing, and only an exclusive choice acts.
	/// Agree on and Disagree off stores TERMS_AGREED as 1 and opens the tutorial after 1 s; the
	/// reverse opens the warning after 1 s; any other toggle state does nothing.
	/// </summary>
	public void OnTermsResponse(bool flag)
	{
		Debug.Log ("OnTermsResponse " + flag);
		if (flag) {
			Debug.Log("Agree.isOn " + Agree.isOn + " Disagree.isOn " + Disagree.isOn);
			if (Agree.isOn && !Disagree.isOn) {
				Debug.Log("=======================");
				Invoke("ShowTutorialScreen",1.0f);
				PlayerPrefs.SetInt(termsAgreed, 1);
			}
		}
		else 
		{
			if(Disagree.isOn && !Agree.isOn)
			{
				Invoke ("ShowTermsWarningScreen", 1.0f);
			}
			
		}
	}

	/// <summary>
	/// true returns to the title screen, and false reopens the terms screen with cleared toggles.
	/// </summary>
	public void OnTermWarningResponse(bool flag)
	{
		Debug.Log ("OnTermWarningResponse " + flag);
		TermsWarningScreen.SetActive (false);
		if (flag) {
			ShowTitleScreen();
		}
		else 
		{
			ShowTermsScreen();
		}
	}

	public void ShowArrowScreen(bool flag)
	{
		// After the first shown call, later shown calls only keep the flag; a call with false
		// hides the arrow screen and clears the flag.
		if (!isArrowShown || !flag) {
			TutorialScreen.SetActive (false);
			ArrowScreen.SetActive (flag);
			TopDownHUDControler.Instance.ShowMobileButton (true);
		}
		isArrowShown = flag;
	}

	/// <summary>
	/// Opens a fixed web page through Application.OpenURL.
	/// </summary>
	public void OpenUrl() {
		string webUrl = "https://www.carmaker.example/complaint.aspx";
		Application.OpenURL (webUrl);
	}

}
