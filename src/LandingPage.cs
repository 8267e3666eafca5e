using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LandingPage : MonoBehaviour
{
    public GameObject[] hideThisElements;
    
    // Start is called before the first frame update
    void Start()
    {
        // Every entry must be assigned; a null slot throws and stops Start.
        foreach (GameObject go in hideThisElements)
        {
            go.SetActive(false);
        }

        // The walking game's controller outlives its scenes; the other games must not find it.
        if (Level1Controller.Instance != null)
            Destroy(Level1Controller.Instance.gameObject);

        // -1 leaves the frame rate to the platform default.
        Application.targetFrameRate = -1;
    }

    void hide()
    {
        this.gameObject.SetActive(false);
    }

    public void callback_btn1()
    {
        UIHandler.Instance.ShowLoader(true);
        // The loader is shown first so it covers the scene switch.
        SceneManager.LoadScene("BoyWalk");
        hide();
    }
    
    public void callback_btn2()
    {
        UIHandler.Instance.ShowLoader(true);
        SceneManager.LoadScene("CycleCar");
        hide();
    }
    
    public void callback_btn3()
    {
        UIHandler.Instance.ShowLoader(true);
        SceneManager.LoadScene("FinalCar");
        hide();
    }
}
