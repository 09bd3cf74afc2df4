/*
 * Runs one race level. Start reads the level argument to pick the level index and time limit,
 * shows that level and its player, and after one second freezes the game behind the start panel.
 * Each frame, Update counts the clock down and reacts to two flags, levelfail and levelup; scripts
 * such as Destroy and Hurdles set levelfail. Each flag is cleared once its coroutines are started.
 * The waits use WaitForSeconds, which runs on scaled time, so setting Time.timeScale to 0 both
 * freezes play and holds pending coroutines until a button handler sets it back to 1.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Security.Cryptography;
using Heyzap;

public class GameManager : MonoBehaviour
{
    public InterstitialAdTest fbads;
    /// <summary>
    /// Index of the chosen level, 0 for "L1" up to 9 for "L10". It selects entries of levels and
    /// PlayerPositions, while Player is indexed by gameplay.count instead.
    /// </summary>
    public int count;
    /// <summary>
    /// Indexed by gameplay.count in Destroy and Hurdles, which push the entry's Rigidbody on a
    /// crash and then hide and reshow it.
    /// </summary>
    public GameObject[] body;
    public GameObject Explosion;
    public AudioClip explosionSound;
    public AudioClip oohSound;
    public GameObject[] Player;
    
    public GameObject playerCam;

    public GameObject[] EndPositions;
    public GameObject[] PlayerPositions;

    public GameObject[] loc;
    public GameObject[] levels;
    public GameObject fail;
    public Text startText;
    public GameObject mobileButtons;
    public GameObject success;
    public GameObject pause;

    /// <summary>
    /// Seconds left on the level clock. Start sets it per level and Update lowers it by
    /// Time.deltaTime.
    /// </summary>
    public float time;
    public Text Time_text;

    public GameObject rate;

    public GameObject start;
    /// <summary>
    /// Running score, loaded from the PlayerPrefs key "TotalScore" in Start (0 if the key is
    /// absent) and raised by UpdateScore.
    /// </summary>
    private int TotalScore = 0;
    public int ScorePoints;
    public Text ScoreText;
    public AudioClip click;
    public AudioClip Successound;
    public AudioClip Failsouind;
    /// <summary>
    /// Update reads each flag, starts the matching coroutines and then clears it, so one event is
    /// handled once.
    /// </summary>
    public bool levelfail, levelup;

    void Start()
    {
        // For Facebook Interstitial

        fbads = FindObjectOfType(typeof(InterstitialAdTest)) as InterstitialAdTest;

        // timeScale is global and survives a scene load, so without this reset a level loaded from
        // a frozen pause or result screen would stay frozen.
        Time.timeScale = 1;
        fail.SetActive(false);
        success.SetActive(false);
        pause.SetActive(false);
        start.SetActive(false);
        Explosion.SetActive(false);
        startText.enabled = false;
        mobileButtons.SetActive(false);
        TotalScore = PlayerPrefs.GetInt("TotalScore");        

        // Ad networks are initialized and interstitials preloaded only on Android devices, not in
        // the editor. The Facebook call needs fbads to have been found above.
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
                AdManager.instance.HideBanner();
                AdManager.instance.Init(Adpack.AD_MOB_ID, AdManager.BannerPosition.TOP, false, Adpack.AD_MOB_INTERSTITIAL_ID);
                // HEYZAP
                HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

                //  load Interstitial and banner for admob.
                AdManager.instance.LoadInterstitial();
                AdManager.instance.LoadAndShowBanner();
                // load Interstitial for Heyzap    
                HZInterstitialAd.fetch("default");
                // load Interstitial from AppLovin   
                AppLovin.SetSdkKey(Adpack.apploving);
                AppLovin.InitializeSdk();
                AppLovin.SetUnityAdListener(gameObject.name);
                AppLovin.PreloadInterstitial();
                //Load InterstitialAd Facebook   
                fbads.LoadInterstitial();
            }
        }
       

        // All level roots start hidden, and PlayerOn later activates only levels[count].
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].SetActive(false);
        }

        // Its one-second wait runs on scaled time, so the start panel appears and the game freezes
        // about one second in.
        StartCoroutine(strtr());

        // Each argument string picks count and time. For example, "L9" gives count 8 and a 300
        // second clock, which Update shows as 05:00. An argument outside L1 to L10 leaves count at
        // its inspector value, and PlayerOn is not called.
        if (MadLevelManager.MadLevel.arguments == "L1")
        {
            time = 120; count = 0; PlayerOn();
        }
        if (MadLevelManager.MadLevel.arguments == "L2") { count = 1; time = 120; PlayerOn(); }
        // Only level 3 also starts rates. Since strtr freezes time at one second and this six
        // second wait uses scaled time, the rate panel shows about five seconds after the player
        // presses start.
        if (MadLevelManager.MadLevel.arguments == "L3") { count = 2; time = 120; PlayerOn(); StartCoroutine(rates()); }
        if (MadLevelManager.MadLevel.arguments == "L4")
        {
            time = 120; count = 3; PlayerOn();
        }
        if (MadLevelManager.MadLevel.arguments == "L5") { time = 180; count = 4; PlayerOn(); }
        if (MadLevelManager.MadLevel.arguments == "L6") { time = 180; count = 5; PlayerOn(); }
        if (MadLevelManager.MadLevel.arguments == "L7") { time = 180; count = 6; PlayerOn(); }
        if (MadLevelManager.MadLevel.arguments == "L8") { time = 200; count = 7; PlayerOn(); }
        if (MadLevelManager.MadLevel.arguments == "L9") { time = 300; count = 8; PlayerOn(); }
        if (MadLevelManager.MadLevel.arguments == "L10") { time = 180; count = 9; PlayerOn(); }
    }
//Ad For Success Screen
    IEnumerator Add1()
    {
        // Add1 tries Unity Ads first and falls back to the AdManager interstitial. Its 1.5 second
        // scaled delay passes before LevelCompleted freezes the game at 2.5 seconds.
        yield return new WaitForSeconds(1.5f);
        Debug.Log("Test");
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else {
                    AdManager.instance.ShowInterstitial();
                }
            }
        }
    }
    /// <summary>
    /// Add2 and Add5 have the same body and show the Facebook interstitial without a readiness
    /// check.
    /// </summary>
    IEnumerator Add2()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                fbads.ShowInterstitial();    // Facebook Interstitial
            }
        }
    }
    /// <summary>
    /// Add3 falls back to AppLovin only when AppLovin has a preloaded interstitial; otherwise no ad
    /// is shown.
    /// </summary>
    IEnumerator Add3()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();
                }
                else {
                    if (AppLovin.HasPreloadedInterstitial())
                    {
                        AppLovin.ShowInterstitial();    //  AppLovin Interstitial
                    }
                }
            }
        }
    }
    /// <summary>
    /// Add4 falls back to the Heyzap interstitial fetched in Start.
    /// </summary>
    IEnumerator Add4()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show();

                }
                else
                {
                    HZInterstitialAd.Show();    //  Heyzap Ad
                }
            }
        }
    }
    IEnumerator Add5()
    {
        yield return new WaitForSeconds(1.5f);
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                fbads.ShowInterstitial();    // Facebook Interstitial
            }
        }
    }


    void Update()
    {
        //Timer
        TimeSpan time1 = TimeSpan.FromSeconds(time);
        // Only the minutes and seconds arguments are used, and hours and milliseconds are ignored.
        // For 125.4 seconds the text is "02:05".
        string str = string.Format(
        "{1:D2}:{2:D2}",
        time1.Hours,
        time1.Minutes,
        time1.Seconds,
        time1.Milliseconds);
        // Time.deltaTime is 0 while timeScale is 0, so the clock stops during pause and while the
        // start panel is up. The label shows the value from before this frame's decrement.
        if (time > 0) { time -= Time.deltaTime; Time_text.text = str; }
        // Once time reaches zero, this line sets levelfail again on every frame, since time stays
        // at or below zero.
        if (time <= 0) { levelfail = true; }
        // fail
        if (levelfail)
        {
            // Failed waits one scaled second before it shows the fail panel and freezes play.
            StartCoroutine(Failed());
            levelfail = false;
        }
        // Levels pair up for ads: L1 and L6 use Add1, L2 and L7 use Add2, L3 and L8 use Add3, L4
        // and L9 use Add4, and L5 and L10 use Add5. Clearing levelup keeps a completion from being
        // handled again on later frames.
        if (MadLevelManager.MadLevel.arguments == "L1" && levelup)
        {
            Debug.Log("L1");
            StartCoroutine(Add1());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L2" && levelup)
        {
            StartCoroutine(Add2());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L3" && levelup)
        {
            StartCoroutine(Add3());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L4" && levelup)
        {
            StartCoroutine(Add4());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L5" && levelup)
        {
            StartCoroutine(Add5());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L6" && levelup)
        {
            StartCoroutine(Add1());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L7" && levelup)
        {
            StartCoroutine(Add2());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L8" && levelup)
        {
            StartCoroutine(Add3());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L9" && levelup)
        {
            StartCoroutine(Add4());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
        if (MadLevelManager.MadLevel.arguments == "L10" && levelup)
        {
            StartCoroutine(Add5());
            StartCoroutine(LevelCompleted());
            levelup = false;
        }
    }
    /// <summary>
    /// Takes control away first and plays the success sound. After 2.5 scaled seconds it shows the
    /// success panel, records the level as completed in the level profile and freezes play.
    /// </summary>
    public IEnumerator LevelCompleted()
    {
        mobileButtons.SetActive(false);
        Player[gameplay.count].GetComponent<Motorcycle_Controller>().forMobile = false;
        GetComponent<AudioSource>().PlayOneShot(Successound, 1);
        yield return new WaitForSeconds(2.5f);
        success.SetActive(true);
        MarkLevelCompleted();
        // The success panel stays up with time frozen until a button such as Next or Restart loads
        // a scene.
        Time.timeScale = 0;

    }
   
    public void ShowScore()
    {
        ScoreText.text = "" + TotalScore;
    }

    /// <summary>
    /// Adds scr to the running total and copies it into ScorePoints and the label. For example, a
    /// total of 40 plus 10 shows "50".
    /// </summary>
    public void UpdateScore(int scr)
    {
        TotalScore = TotalScore + scr;
        ScorePoints = TotalScore;
        ScoreText.text = "" + TotalScore;
    }
    public void MarkLevelCompleted()
    {
        MadLevelManager.MadLevelProfile.SetCompleted(MadLevelManager.MadLevel.currentLevelName, true);
    }
    IEnumerator Failed()
    {
        yield return new WaitForSeconds(1f);
        fail.SetActive(true);
        Time.timeScale = 0;

    }
    IEnumerator rates()
    {
        yield return new WaitForSeconds(6);
        rate.SetActive(true);
        Time.timeScale = 0;
    }
    IEnumerator strtr()
    {
       
        yield return new WaitForSeconds(1);

        start.SetActive(true);
        Time.timeScale = 0;
    }
    public void ButtonClick()
    {
        GetComponent<AudioSource>().PlayOneShot(click, 0.7f);
    }

    /// <summary>
    /// Hides the banner before it loads the main menu scene.
    /// </summary>
    public void MainMenu()
    {
        AdManager.instance.HideBanner();
        ButtonClick();
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Shows an AppLovin interstitial when one is preloaded, otherwise a Heyzap one, then reloads
    /// the current scene. Start in the reloaded scene resets timeScale.
    /// </summary>
    public void Restart()
    {
        if (AppLovin.HasPreloadedInterstitial())// Check for AppLovin Any Ad is Ready or not.
        {
            AppLovin.ShowInterstitial();    //  AppLovin Interstitial
        }
        else
        {
            HZInterstitialAd.Show();
        }
        ButtonClick();
            Application.LoadLevel(Application.loadedLevel);
    }
    public void Resume()
    {
        ButtonClick();
        pause.SetActive(false);

        Time.timeScale = 1;

    }
    /// <summary>
    /// Shows a Heyzap interstitial when one is available, otherwise the AdManager one, then freezes
    /// play and opens the pause panel. Resume undoes the freeze.
    /// </summary>
    public void Pause()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (!Application.isEditor)
            {
                    if (HZInterstitialAd.IsAvailable())  // Check for Heyzap Any Ad is Ready or not.
                    {
                    HZInterstitialAd.Show();
                     }
                else
                {
                    AdManager.instance.ShowInterstitial();
                }
            }
        }
        ButtonClick();
        Time.timeScale = 0;
        pause.SetActive(true);


    }
    /// <summary>
    /// count must be a valid index into levels and PlayerPositions. The method moves the active
    /// player to the start position of the chosen level.
    /// </summary>
    public void PlayerOn()
    {
        levels[count].SetActive(true);
        Player[gameplay.count].SetActive(true);
        Player[gameplay.count].transform.position = PlayerPositions[count].transform.position;
    }
    public void Rateus()
    {
        ButtonClick();
        rate.SetActive(false);

        Time.timeScale = 1;
       
            // Opens the Android store page through the market scheme, using the package name from
            // Adpack.
            Application.OpenURL("market://details?id=" + Adpack.PACKAGE_NAME);
       
    }
    public void Next()
    {
        ButtonClick();
        Application.LoadLevel("Madlevel");
    }
    
    /// <summary>
    /// Counts 3, 2, 1 at one second steps, then shows GO for half a second, all in scaled time.
    /// Controls are turned on only at the end.
    /// </summary>
    public IEnumerator showText()
    {
        ButtonClick();
        startText.enabled = true;
        startText.text = "3";
        yield return new WaitForSeconds(1);
        startText.text = "2";
        yield return new WaitForSeconds(1);
        startText.text = "1";
        yield return new WaitForSeconds(1);
        startText.text = "GO";
        yield return new WaitForSeconds(0.5f);
        startText.enabled = false;
        mobileButtons.SetActive(true);
        // forMobile is turned on here after the countdown and off again in LevelCompleted.
        Player[gameplay.count].GetComponent<Motorcycle_Controller>().forMobile = true;
    }

    /// <summary>
    /// Starts the countdown before unfreezing. The coroutine's first wait does not pass until
    /// timeScale is back at 1.
    /// </summary>
    public void startok()
    {
        ButtonClick();
        StartCoroutine(showText());
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.HomeScreen);
        Time.timeScale = 1;
        start.SetActive(false);


    }

    /// <summary>
    /// Closes the rate panel opened by rates without opening the store, then resumes play.
    /// </summary>
    public void norate()
    {
        ButtonClick();
        rate.SetActive(false);

        Time.timeScale = 1;
    }
    public void Exit()
    {
        ButtonClick();
        Application.LoadLevel("Madlevel");
    }
}
