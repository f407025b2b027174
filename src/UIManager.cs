/*
 * Runs the in-game HUD: handlers for raising and lowering the lifter, pausing, resuming,
 * restarting, advancing and going home, plus methods that swap the gameplay UI for the success or
 * fail panel. Start looks up the tap AudioSource and GameManager by object name and takes the
 * lifter from GameManager.Bus, so the handlers depend on Start having run. Handlers that load a
 * scene first set Time.timeScale back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{


    public GameObject Lifter;

    bool isLifterUp;

    GameManager GM;
    public GameObject liftupbtn;
    public Texture[] liftText;
    AudioSource btnTap;

    [Header("Panels")]
    public GameObject GameplayUI, PausePanel, LevelSuccessPanel, LevelFailPanel;
    // Use this for initialization
    void Start()
    {
        btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();

        GM = GameObject.Find("GameManager").GetComponent<GameManager>();
        // Overwrites any inspector assignment, so the animated lifter is always the GameManager's
        // Bus.
        Lifter = GM.Bus;


        // From level 5 on, the success panel hides its first child and moves its second child.
        if (GM.CurrentLevelNum >= 5)
        {
            LevelSuccessPanel.transform.GetChild(0).gameObject.SetActive(false);
            LevelSuccessPanel.transform.GetChild(1).localPosition = new Vector3(32f, -165f,0);
           
        }
    }
    void Update()
    {

    }

    public void LiftUpBtnPressed()
    {
        // A missing "Sound" key counts as on, as in the menu's sound toggle.
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        Animation anim = Lifter.GetComponentInChildren<Animation>();
        // Presses during a running animation are ignored; isLifterUp picks raise or lower.
        if (!anim.isPlaying && !isLifterUp)
        {

            anim["Liftup"].speed = 0.1f;
            anim.Play("Liftup");

            isLifterUp = true;

            // liftText[0] is shown while raised and liftText[1] while lowered, so the array needs
            // at least two entries.
            liftupbtn.GetComponent<RawImage>().texture = liftText[0];

        }

        else if (!anim.isPlaying && isLifterUp)
        {
            isLifterUp = false;
            // Negative speed with time set to the clip length plays Liftup backwards from its end,
            // lowering the lifter with the same clip.
            anim["Liftup"].speed = -0.1f;
            anim["Liftup"].time = anim["Liftup"].length;

            anim.Play("Liftup");

            liftupbtn.GetComponent<RawImage>().texture = liftText[1];
        }

    }


    public void PauseBtnPressed()
    {

        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        // timeScale is global and survives scene loads, so every exit from pause sets it back to
        // 1.
        Time.timeScale = 0;
        PausePanel.GetComponent<TweenScale>().PlayForward();

        GameplayUI.SetActive(false);
        AlternateAdCall.CallInterstitialAd("Pause");
    }

    public void ResumeBtnPressed()
    {
       

        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        PausePanel.GetComponent<TweenScale>().PlayReverse();

        GameplayUI.SetActive(true);

    }

    public void RestartBtnPressed()
    {



        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);

    }
    public void NextBtnPressed()
    {



        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        // WaitForSeconds in wait() uses scaled time, so with timeScale still 0 the reload would
        // never happen.
        Time.timeScale = 1;

        // The same scene is reloaded, and the saved CurrentLevel decides which level it starts.
        PlayerPrefs.SetInt("CurrentLevel", GM.CurrentLevelNum + 1);
        AlternateAdCall.CallInterstitialAd("LevelSelection");
        StartCoroutine(wait());
    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(1.0f);
        Application.LoadLevel(Application.loadedLevel);
    }

    public void HomeBtnPressed()
    {



        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        Time.timeScale = 1;
        Application.LoadLevel(0);

    }
    public void EnableGamePlayUI() {
        GameplayUI.SetActive(true);

    }
    public void DisableGamePlayUI()
    {
        GameplayUI.SetActive(false);

    }
    public void ShowLevelSuccess()
    {
        GameplayUI.SetActive(false);
        LevelSuccessPanel.GetComponent<TweenScale>().PlayForward();
        // Find returns null if no object is named UnityAds, and SendMessage then throws.
        GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");

    }
    public void ShowLevelFail()
    {
        GameplayUI.SetActive(false);
        LevelFailPanel.GetComponent<TweenScale>().PlayForward();
        GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
    }
}
