/*
 * A picker over three lifters. The left and right buttons each slide the panel 5.82 units with a
 * temporary tween and change the index of the lifter on screen. If that lifter's PlayerPrefs
 * unlock flag is 0, the lock image and the unlock-all button are shown. canPress blocks further
 * slides until RemoveTween runs at the end of the tween. Select stores the shown lifter and loads
 * scene 3 only if that lifter is unlocked, and a successful purchase sets all three unlock flags.
 */
using UnityEngine;

public class LifterSelection : MonoBehaviour, GSSAndroidInApp.IinAppPurchaseEvents
{
    public GameObject lifterPanel;
    public GameObject rightBtn;
    public GameObject leftBtn;
    AudioSource btnTap;
    public GameObject lockImage;
    public GameObject unlockAll;

    /// <summary>
    /// 1-based index of the lifter on screen. The arrow buttons keep it in 1..3 by hiding the
    /// button at each end.
    /// </summary>
    int currentLifterNum = 1;
    /// <summary>
    /// Cleared when a slide starts and set again by RemoveTween, so a press during the 0.5 s tween
    /// plays the tap sound but does not move the panel.
    /// </summary>
    bool canPress = true;

    void Start()
    {
        btnTap = GameObject.Find("BtnTap").GetComponent<AudioSource>();
        // Written on every start, so lifter 1 always counts as unlocked.
        PlayerPrefs.SetInt("Lifter1Unlock", 1);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void RightBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        if (canPress)
        {
            canPress = false;
            leftBtn.SetActive(true);
            // Each press adds a new tween, and RemoveTween destroys it when it finishes. The
            // GetComponent calls below then find the tween just added.
            lifterPanel.AddComponent<TweenPosition>();
            lifterPanel.GetComponent<TweenPosition>().from = lifterPanel.transform.localPosition;
            lifterPanel.GetComponent<TweenPosition>().to = new Vector3(lifterPanel.transform.localPosition.x + 5.82f, lifterPanel.transform.localPosition.y, lifterPanel.transform.localPosition.z);
            lifterPanel.GetComponent<TweenPosition>().duration = 0.5f;
            // The finish callback is bound by method name, so RemoveTween must keep that name or
            // presses stay blocked.
            lifterPanel.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this, "RemoveTween"));
            lifterPanel.GetComponent<TweenPosition>().PlayForward();
            // Example: at lifter 2, a right press tweens the panel by +5.82, sets this to 3 and
            // then hides the right button.
            currentLifterNum++;

            // The key reads Lifter{n}Unlock. A missing key defaults to 0, which is treated as
            // locked.
            if (PlayerPrefs.GetInt("Lifter" + currentLifterNum+"Unlock", 0) == 0)
            {
                lockImage.SetActive(true);
                unlockAll.SetActive(true);
            }
            else
            {
                lockImage.SetActive(false);
                unlockAll.SetActive(false);
            }

            if (currentLifterNum == 3)
            {
                rightBtn.SetActive(false);
            }
        }
    }

    public void LeftButtonPressed()
    {
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        if (canPress)
        {
            canPress = false;
            rightBtn.SetActive(true);
            lifterPanel.AddComponent<TweenPosition>();
            lifterPanel.GetComponent<TweenPosition>().from = lifterPanel.transform.localPosition;
            lifterPanel.GetComponent<TweenPosition>().to = new Vector3(lifterPanel.transform.localPosition.x - 5.82f, lifterPanel.transform.localPosition.y, lifterPanel.transform.localPosition.z);
            lifterPanel.GetComponent<TweenPosition>().duration = 0.5f;
            lifterPanel.GetComponent<TweenPosition>().onFinished.Add(new EventDelegate(this, "RemoveTween"));
            lifterPanel.GetComponent<TweenPosition>().PlayForward();
            // Mirror of the right button: the panel moves by -5.82 and the left button hides on
            // reaching lifter 1.
            currentLifterNum--;

            if (PlayerPrefs.GetInt("Lifter" + currentLifterNum + "Unlock",0) == 0)
            {
                lockImage.SetActive(true);
                unlockAll.SetActive(true);
            }
            else
            {
                lockImage.SetActive(false);
                unlockAll.SetActive(false);
            }

            if (currentLifterNum == 1)
            {
                leftBtn.SetActive(false);
            }
        }
    }
    public void SelectBtnPressed()
    {
        if (PlayerPrefs.GetInt("Sound",1) == 1)
        {
            btnTap.Play();
        }
        // The ad request runs on every press, even when the lifter is locked and no scene loads.
        GssAdSdk.TenlogixAds.getInterestitial("Loading");
        print(currentLifterNum);
        if (PlayerPrefs.GetInt("Lifter" + currentLifterNum + "Unlock",0) == 1)
        {
            PlayerPrefs.SetInt("CurrentLifter", currentLifterNum);
            Application.LoadLevel(3);
        }
    }

    public void RemoveTween()
    {
        canPress = true;
        Destroy(lifterPanel.GetComponent<TweenPosition>());
    }


    public void UnlockAllBtnPressed()
    {
        // This object is passed as the listener, so a completed purchase comes back through
        // PurchaseSuccessful.
        GSSAndroidInApp.AndroidInAppPurchases.PurchaseItem("com.example.schoolbus.driver.unlock", this);
    }

    /// <summary>
    /// The id is not checked. Any success unlocks all three lifters and hides the lock UI for the
    /// lifter now shown.
    /// </summary>
    public void PurchaseSuccessful(string id)
    {
        print("PPPPPPPS SSS S S S ");
        PlayerPrefs.SetInt("Lifter1Unlock", 1);
        PlayerPrefs.SetInt("Lifter2Unlock", 1);
        PlayerPrefs.SetInt("Lifter3Unlock", 1);

        lockImage.SetActive(false);
        unlockAll.SetActive(false);
    }
}
