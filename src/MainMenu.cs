/*
 * Main menu. Each button plays the tap sound while the Sound preference is 1 (an unset key counts
 * as 1). Play loads scene 1 one second later, and two buttons open store pages. The sound button
 * flips the preference and swaps the button texture. On start it requests an interstitial and
 * polls Chartboost until one is ready, and network results from the base class go to the ad SDK's
 * init.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using GssAdSdk;
public class MainMenu : GSSNetworkHandlerDelegate
{
    public GameObject SoundBtn;
    public Texture[] SoundText;
    AudioSource btnTap;

    void Start()
    {
        initializeSDK();
        btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();

        if(PlayerPrefs.GetInt("Sound",1) == 1)
        {

        }

        AlternateAdCall.CallInterstitialAd("MainMenu");

        // The first poll runs after 0.1 s and then every 0.4 s. The repeat is cancelled only after
        // an interstitial has been shown.
        InvokeRepeating("callChartAds", 0.1f, 0.4f);

    }

    void callChartAds()
    {
		if (Chartboost.hasInterstitial (CBLocation.Default)) 
		{
			Chartboost.showInterstitial(CBLocation.Default);
			CancelInvoke ("callChartAds");
		} 
		else 
		{
			// Each miss asks for an interstitial to be cached, so a later poll can find one ready.
			Chartboost.cacheInterstitial(CBLocation.Default);
		}
	}

    public void PlayBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }

        AlternateAdCall.CallInterstitialAd("LevelSelection");
        // The ad call is made first, and the wait coroutine loads the level one second after the
        // press.
        StartCoroutine(wait());
    }

    IEnumerator wait()
    {

        yield return new WaitForSeconds(1);

        Application.LoadLevel(1);
    }

    public void RateBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.schoolbus.driver");
    }

    public void MoreGameBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void SoundBtnPressed()
    {
        // The tap plays while Sound is on, and an unset key counts as on.
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        // The flag is read before it is changed. Texture 0 marks sound off and texture 1 marks
        // sound on.
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            SoundBtn.GetComponent<UnityEngine.UI.RawImage>().texture = SoundText[0];
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 1);
            SoundBtn.GetComponent<UnityEngine.UI.RawImage>().texture = SoundText[1];

        }
    }



    public override void NetworkCallFailure(string errorMsg)
    {
        // A failed network call still initializes the SDK, passing null in place of data.
        TenlogixAds.init(null);
    }

    public override void NetworkCallSuccess(string data)
    {
        TenlogixAds.init(data);
    }



    void OnApplicationQuit()
    {
        TenlogixAds.onApplicationQuit();
    }
    void onApplicationPause(bool isPaused)
    {

    }

    void onApplicationResume(bool isPaused)
    {

    }


    void initializeSDK()
    {
    }


    void callAds()
    {
        AlternateAdCall.CallInterstitialAd("MainMenu");
    }



}
