using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TopDownHUDControler : MonoBehaviour
{
    public Text Score; 
    public Text ScoreAnimText; 
    public Transform FromAnim;
    public Transform TargetAnim;
    public Button PauseButton;
    public Button SettingButton;
    public Button BgSoundButton;
    public Button SfxSoundButton;
    public Button CloseButton;
    public GameObject SettingOn;
    public GameObject SettingOff;
    public GameObject BgMuteSprite;
    public GameObject SfxMuteSprite;
    public GameObject BgUnMuteSprite;
    public GameObject SfxUnMuteSprite;
    public GameObject MobileGroup;
    public Sprite pauseSprite;
    public Sprite playSprite;
    CanvasGroup canvasGrp;
    public GameObject SoundGrp;
    bool canFade;
    public bool Paused;
    public bool BgMuted;
    public bool SfxMuted;
    Image pauseImage;
    public static TopDownHUDControler Instance;


    void Awake()
    {
        Instance = this;
        PauseButton.onClick.AddListener(OnPauseClicked);
        SettingButton.onClick.AddListener(OnSettingClicked);
        BgSoundButton.onClick.AddListener(OnBgSoundClicked);
        SfxSoundButton.onClick.AddListener(OnSfxClicked);
        CloseButton.onClick.AddListener(OnCloseButtonClicked);
        pauseImage = PauseButton.GetComponent<Image>();
        // The settings panel starts closed.
        ShowSoundButtons(false);

    }

    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        // This subscribes in Start, so TopDownScoreManager.Instance must exist by then.
        TopDownScoreManager.Instance.OnScoreUpdate += UpdateScore;
        TopDownScoreManager.Instance.OnScoreValUpdate += PlayScoreAnimation;
        // ScoreAnimText must carry a CanvasGroup, and it starts hidden.
        canvasGrp = ScoreAnimText.GetComponent<CanvasGroup>();
        canvasGrp.alpha = 0;
        UpdateScore(0);
    }

    private void OnPauseClicked()
    {
        Paused = true;
        if (Paused)
        {
            TopDownUIController.Instance.ShowPauseScreen();
            // Time.timeScale 0 stops deltaTime-based motion and fades. OnResume does not restore
            // it.
            Time.timeScale = 0;
            TopDownCarLevelController.Instance.StopCar();
            pauseImage.sprite = playSprite;
        }
        AudioHandler.Instance.playButtonSound();
    }
    public void OnResume()
    {
        Paused = false;
        pauseImage.sprite = pauseSprite;
    }

    private void OnSettingClicked()
    {
        // activeInHierarchy reads false under an inactive parent, which makes this open the panel.
        ShowSoundButtons(!SoundGrp.activeInHierarchy);
    }

    private void ShowSoundButtons(bool flag)
    {
        SoundGrp.SetActive(flag);
        SettingOn.SetActive(!flag);
        SettingOff.SetActive(flag);
    }
    private void OnCloseButtonClicked()
    {
        ShowSoundButtons(false);
    }

    private void OnBgSoundClicked()
    {
        BgMuted = !BgMuted;
        BgMuteSprite.SetActive(BgMuted);
        BgUnMuteSprite.SetActive(!BgMuted);
        if (BgMuted)
            AudioHandler.Instance.pauseBgMusic();
        else
        {
            // On unmute, music restarts only while the player car cannot move.
            if (!TopDownCarLevelController.Instance.PlayerCar.CanMove)
                AudioHandler.Instance.TopdownBGPlay();
        }
        AudioHandler.Instance.playButtonSound();
        
    }

    private void OnSfxClicked()
    {
        SfxMuted = !SfxMuted;
        SfxMuteSprite.SetActive(SfxMuted);
        SfxUnMuteSprite.SetActive(!SfxMuted);
        AudioHandler.Instance.playButtonSound();
    }

    void UpdateScore(int val)
    {
        Score.text = val.ToString();
    }

    void PlayScoreAnimation(string s)
    {
        ScoreAnimText.transform.localScale = FromAnim.localScale;
        ScoreAnimText.transform.localPosition = FromAnim.localPosition;
        canvasGrp.alpha = 1;
        canFade = false;
        ScoreAnimText.text = s;
        // Only a '+' picks green, so "0" or "-50" show red.
        ScoreAnimText.color = (s.Contains("+")) ? Color.green : Color.red;
        PlayAnimation();
    }
   

    /// <summary>
    /// Scaling takes 1.3 s and moving takes 1.7 s. The fade starts when scaling ends, so it
    /// overlaps the last 0.4 s of movement.
    /// </summary>
    void PlayAnimation()
    {
        iTween.ScaleTo(ScoreAnimText.gameObject, iTween.Hash("scale", Vector3.one * 4f, "time", 1.3, "easetype", iTween.EaseType.linear, "oncomplete", new System.Action(OnAnimComplete)));
       iTween.MoveTo(ScoreAnimText.gameObject, iTween.Hash("position", TargetAnim.position, "time", 1.7, "easetype",iTween.EaseType.linear));
    }

    void OnAnimComplete()
    {
        canFade = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Alpha drops by one per second, so the popup fades in about 1 s. It also freezes while
        // Time.timeScale is 0.
        if (canFade && canvasGrp.alpha > 0)
        {
            canvasGrp.alpha -= Time.deltaTime;
        }
#if UNITY_EDITOR
        // Q and W fire sample gain and loss popups, in the editor only.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            PlayScoreAnimation("+50");
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            PlayScoreAnimation("-50");
        }
#endif
    }

    /// <summary>
    /// On non-web builds, hiding always applies, but showing is skipped while a tutorial, rules,
    /// quiz question or seat belt screen is open. On web, MobileGroup is never changed here.
    /// </summary>
    public void ShowMobileButton(bool flag)
    {
        TopDownUIController vUIController = TopDownUIController.Instance;
        if (!TopDownCarLevelController.Instance.IsWeb)
        {
            if (flag == true)
            {
                Debug.Log("ShowMobileButton True");
                if (vUIController.SeatBeltScreen.gameObject.activeSelf)
                {
                    AudioHandler.Instance.TopdownBGPlay();
                }
                if (vUIController.TutorialScreen.gameObject.activeSelf ||
                    vUIController.Rulepopup.gameObject.activeSelf ||
                   (vUIController.McqScreen1.gameObject.activeSelf && vUIController.McqScreen1.QuestionGrp.activeSelf) ||
                   (vUIController.McqScreen2.gameObject.activeSelf && vUIController.McqScreen2.QuestionGrp.activeSelf) ||
                   (vUIController.McqScreen3.gameObject.activeSelf && vUIController.McqScreen3.QuestionGrp.activeSelf) ||
                   vUIController.SeatBeltScreen.gameObject.activeSelf)
                {
                    // Music restarts for each of those screens except the rules popup.
                    if (!vUIController.Rulepopup.gameObject.activeSelf)
                    {
                        AudioHandler.Instance.TopdownBGPlay();
                    }
                    return;
                }

            }
            MobileGroup.SetActive(flag);
        }
        else
        {
            if (vUIController.TutorialScreen.gameObject.activeSelf ||
                   (vUIController.McqScreen1.gameObject.activeSelf && vUIController.McqScreen1.QuestionGrp.activeSelf) ||
                   (vUIController.McqScreen2.gameObject.activeSelf && vUIController.McqScreen2.QuestionGrp.activeSelf) ||
                   (vUIController.McqScreen3.gameObject.activeSelf && vUIController.McqScreen3.QuestionGrp.activeSelf) ||
                   vUIController.SeatBeltScreen.gameObject.activeSelf)
            {
                AudioHandler.Instance.TopdownBGPlay();
            }
        }
    }
    /// <summary>
    /// Each toggle flips the flag before reading it, so presetting both to true always ends unmuted
    /// with the unmute sprites shown. This may restart the music and plays the button sound twice.
    /// </summary>
    public void ResetSound()
    {
        BgMuted = true;
        OnBgSoundClicked();
        SfxMuted = true;
        OnSfxClicked();
    }
}
