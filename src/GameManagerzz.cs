/*
 * Runs one driving level. Each frame it reads flags and PlayerPrefs values set by other scripts
 * (per-level clear flags, damage, vehicle drops, reward-ad results), turns them into the shared
 * static LevelClear and the MissionFailed state, and drives the matching dialogs, controls and
 * countdown. Start resets that shared state and the static per-level clear flags, because statics
 * outlive a scene load, and picks the mobile control mode from the stored ControlSelect value.
 * Update works in a fixed order: ad results, save-me timeout, vehicle drops, control visibility,
 * level clear, pause, failure, then the timer. Every button handler sets timeScale back to 1 and
 * clears IsAlreadyPaused before leaving, since LateUpdate otherwise keeps re-applying a freeze.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class GameManagerzz : MonoBehaviour
{
    public GameObject RewindClickBtn;
    public GameObject RewardAdDialogue;
    public GameObject RewardAdTimeDialogue;
    /// <summary>
    /// True while the open reward dialog is the time-extension one, so Update can tell a time-ad
    /// result from a rewind-ad result when RewardWacthed changes.
    /// </summary>
    bool AdTimeBool;
    /// <summary>
    /// 0 means the next vehicle drop offers a free rewind button; 1 means the drop shows the
    /// reward-ad dialog instead. StopRewinding raises it to at most 1, and a successful rewind ad
    /// sets it back to 0.
    /// </summary>
    int RewindCounter;

    /// <summary>
    /// Set when a vehicle drop offers a rewind; while it is true, Update adds to savemeTime and
    /// fails the mission after 4.5 seconds without a rewind click.
    /// </summary>
    public bool SavemeBool;
    float savemeTime;

    public AudioClip btn_click;
    public bool MissionFailed;
    /// <summary>
    /// Static, so other scripts can read it and it keeps its value across scene loads until Start
    /// or Resume resets it.
    /// </summary>
    public static bool isPause;
    /// <summary>
    /// Static level-clear state shared across scenes; Start and every navigation handler reset it
    /// to false before the next level runs.
    /// </summary>
    public static bool LevelClear;
    public GameObject BustedText;

    public GameObject PauseDialogue_English;
    public GameObject LevelCompleteDialogue_English;
    public GameObject LevelFailDialogue_English;
    public GameObject PauseBtn;
    public GameObject Gas;
    public GameObject Brake;
    public GameObject Handbrake;
    public GameObject Left;
    public GameObject Right;
    public GameObject steering;
    public GameObject joyStick;
    public GameObject CarTimer;

    /// <summary>
    /// 0 hides every driving control in Update and 1 shows them, so setting it is enough to change
    /// their visibility on the next frame.
    /// </summary>
    public static int MobileControlCounter;
    public Text TimeShow;
    /// <summary>
    /// Countdown in seconds, set in the Inspector and lowered by Time.deltaTime in Update; a
    /// rewarded time ad resets it to 30.
    /// </summary>
    public float CarBustedtimer;

    float TotalTime;
    /// <summary>
    /// Copy of the starting countdown, taken before Update lowers it, used as the full time budget
    /// for star and cash thresholds.
    /// </summary>
    float timeCalculated;
    /// <summary>
    /// convertTimeToIn is the countdown truncated to whole seconds, shown on screen and scored on
    /// completion; Once turns to 1 after a time extension is granted, so the next expiry fails the
    /// mission instead of offering another ad.
    /// </summary>
    int minutes, seconds, fraction, convertTimeToIn, Once;

    public GameObject Rate_Us_Panel;
    public bool usetimer = true;

    public static bool SteeringDisable;
    /// <summary>
    /// LevelClearAD and GameoverAd are one-shot guards: the clear and fail branches of Update run
    /// every frame while their condition holds, but their one-time work runs only while the guard
    /// is still true.
    /// </summary>
    bool LevelClearAD = true;
    bool GameoverAd = true;
    bool UnlockCar2 = true;

    public AdsCallerManager AdCallerScriptComboObj;
    public RectangleBannerAd_aa rectangleBannerAd_aa_Script;

    /// <summary>
    /// Set by DelayPauseCall, the delayed half of PauseClick; LateUpdate and OnApplicationPause
    /// keep timeScale at 0 while it is true.
    /// </summary>
    bool IsAlreadyPaused;

    #region Awake & Start Functions......

    // Use this for initialization
    void Awake()
    {
        // Time.timeScale is global and survives scene loads, so a freeze left by the previous
        // scene is cleared here before any script of this scene runs.
        Time.timeScale = 1;
        // Both ad helpers are looked up in the loaded scene rather than wired in the Inspector;
        // only the AdsCallerManager calls are guarded against a null result.
        rectangleBannerAd_aa_Script = FindObjectOfType<RectangleBannerAd_aa>();
        AdCallerScriptComboObj = FindObjectOfType<AdsCallerManager>();
        IsAlreadyPaused = false;
    }
    void Start()
    {
        Time.timeScale = 1;
        // Loads started by Next, RestartLevel and MainMenu turn on the platform activity indicator
        // through Load; it is turned off here once the new level is running.
        Handheld.StopActivityIndicator();
        IsAlreadyPaused = false;
        bannerHideRect();
        rectangleBannerAd_aa_Script.HideBanner();

        // Must happen before Update's first countdown step so that timeCalculated holds the full
        // starting time.
        timeCalculated = CarBustedtimer;

        // Once the player has rated, the rate panel is turned off in these particular build
        // indices; everywhere else it keeps its scene state.
        if (PlayerPrefs.GetInt("Rate_Ok") == 1)
        {
            if (SceneManager.GetActiveScene().buildIndex == 4 ||
                SceneManager.GetActiveScene().buildIndex == 7 ||
                SceneManager.GetActiveScene().buildIndex == 10 ||
                SceneManager.GetActiveScene().buildIndex == 14 ||
                SceneManager.GetActiveScene().buildIndex == 17 ||
                SceneManager.GetActiveScene().buildIndex == 21)
            {
                Rate_Us_Panel.SetActive(false);
            }
        }

        // Clears any reward-ad result left over from an earlier scene so Update does not act on it
        // in this level.
        PlayerPrefs.SetInt("RewardWacthed", 0);
        isPause = false;
        SteeringDisable = false;
        AudioListener.pause = false;
        PlayerPrefs.SetInt("Next", 0);
        // A leftover damage flag would make Update fail the level on its first frame, so it is
        // cleared here.
        PlayerPrefs.SetInt("Damage", 0);
        TotalTime = CarBustedtimer;
        RewindCounter = 0;

        LevelClear = false;
        MissionFailed = false;
        BustedText.SetActive(false);
        PauseBtn.SetActive(true);
        // Controls count as enabled at once, and MobileControlsTrue runs two seconds later to also
        // show the pause button and timer.
        MobileControlCounter = 1;
        Invoke("MobileControlsTrue", 2f);
        PlayerPrefs.SetInt("NextLevel", 0);
        PlayerPrefs.SetString("Sound Status", "True");

        minutes = 0;
        seconds = 0;
        fraction = 0;
        savemeTime = 0;

        // Maps the stored choice to a controller mode: 1 touch screen, 0 steering wheel, 2 gyro, 3
        // joystick; any other value leaves the current controller mode unchanged.
        if (PlayerPrefs.GetInt("ControlSelect") == 1)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);
        }
        else if (PlayerPrefs.GetInt("ControlSelect") == 0)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);
        }
        else if (PlayerPrefs.GetInt("ControlSelect") == 2)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.Gyro);
        }
        else if (PlayerPrefs.GetInt("ControlSelect") == 3)
        {
            RCC.SetMobileController(RCC_Settings.MobileController.Joystick);
        }

        // These per-level flags are statics, so a true value from a previous scene would clear
        // this level on its first frame unless reset here.
        RescueLevel1Clear.LevelClear = false;
        RescueLevel2LevelClear.LevelClear = false;
        Level4Clear.LevelClear = false;
        Level3Clear.LevelClear = false;

        Level5Clear.LevelClear = false;
        Level6Clear.LevelClear = false;
        Level7Clear.LevelClear = false;
        Level8Clear.LevelClear = false;
        Level9Clear.LevelClear = false;
        Level10Clear.LevelClear = false;
        Level11Clear.LevelClear = false;
        Level12Clear.LevelClear = false;
        Level13Clear.LevelClear = false;
        Level14Clear.LevelClear = false;
        Level15Clear.LevelClear = false;
        Level16Clear.LevelClear = false;
        Level17Clear.LevelClear = false;
        Level18Clear.LevelClear = false;
        Level19Clear.LevelClear = false;

        // Analytics numbers levels as build index minus one; for example build index 3 sends
        // "level_start2" with level_num 2 and the message "start_Level_2".
        int startlevel = SceneManager.GetActiveScene().buildIndex - 1;
        string levelStartEventStr = "level_start" + startlevel;
        Dictionary<string, object> startParams = new Dictionary<string, object>() { { "level_num", startlevel } };
        Analytics.CustomEvent(levelStartEventStr, startParams);
        CustomAnalytics.eventMessage("start_Level_" + startlevel);
        Analytics.CustomEvent("LevelStartScreen");
    }
    #endregion

    #region Show And Hide Rectange Banner
    /// <summary>
    /// To show Rectangle banner.
    /// </summary>
    void bannerShowRectangle()
    {
        // Skipped when no AdsCallerManager was found in Awake.
        if (AdCallerScriptComboObj != null)
        {
            AdCallerScriptComboObj.ShowBanner();
        }
    }
    /// <summary>
    /// To hide Rectangle banner.
    /// </summary>
    void bannerHideRect()
    {
        // Skipped when no AdsCallerManager was found in Awake.
        if (AdCallerScriptComboObj != null)
        {
            AdCallerScriptComboObj.HideBanner();
        }
    }
    #endregion

    #region Mission Complete Function......

    void MissionComplete()
    {
        LevelClear = true;
    }


    #endregion

    #region LateFixUpdate Function......

    /// <summary>
    /// While the pause from PauseClick is in effect, timeScale is forced back to 0 after every
    /// Update, so no other script can restart time until a handler clears IsAlreadyPaused.
    /// </summary>
    void LateUpdate()
    {
        if (IsAlreadyPaused == true)
        {
            Time.timeScale = 0;
        }
    }
    #endregion

    #region Update() Function......

    // Update is called once per frame
    void Update()
    {
        #region Rewarc ad codes
        // Another script writes RewardWacthed when a reward ad ends; 1 grants the reward.
        // AdTimeBool decides which reward: 30 more seconds with no further time offer, or the
        // rewind button again with RewindCounter reset to 0.
        if (PlayerPrefs.GetInt("RewardWacthed") == 1)
        {
            if (AdTimeBool == true)
            {
                CarBustedtimer = 30;
                RewardAdTimeDialogue.SetActive(false);
                AdTimeBool = false;
                Once = 1;
            }
            else
            {
                RewardAdDialogue.SetActive(false);
                // While paused the rewind button is not shown here; the ad dialog is still closed
                // and the result is consumed.
                if (isPause == false)
                {
                    RewindClickBtn.SetActive(true);
                }
                RewindCounter = 0;
            }

            // Resetting the key makes each ad result act on exactly one frame.
            PlayerPrefs.SetInt("RewardWacthed", 0);
        }
        else if (PlayerPrefs.GetInt("RewardWacthed") == 2)
        {
            RewardAdDialogue.SetActive(false);
            RewindClickBtn.SetActive(false);
            MissionFailed = true;
            if (AdTimeBool == true)
            {
                RewardAdTimeDialogue.SetActive(false);
                CarBustedtimer = 0;

            }
            PlayerPrefs.SetInt("RewardWacthed", 0);
        }

        // savemeTime grows by scaled frame time, so the 4.5 second window stops counting while
        // timeScale is 0.
        if (SavemeBool == true)
        {
            savemeTime += Time.deltaTime;
            if (savemeTime > 4.5f)
            {
                MissionFailed = true;
            }
        }
        #endregion
        #region Rewind And Vehicle Drop
        // A drop is handled only when no rewind is running. VehicleDropBool is always cleared at
        // the end, so one drop is handled once even if it arrives while paused and nothing is
        // shown.
        if (RewindManager.RewindStarted == false && VehicleDrop.VehicleDropBool == true)
        {
            // With RewindCounter at 0 the player gets the free rewind button and the save-me
            // timeout starts.
            if (RewindCounter >= 0 && RewindCounter < 1)
            {
                if (isPause == false)
                {
                    RewindClickBtn.SetActive(true);
                    RewardAdDialogue.SetActive(false);
                    SavemeBool = true;
                }
            }
            else if (RewindCounter == 1)
            {
                if (isPause == false)
                {
                    RewardAdDialogue.SetActive(true);
                    RewindClickBtn.SetActive(false);
                }
            }
            VehicleDrop.VehicleDropBool = false;
        }
        #endregion

        #region If MobileControlCounter == 1
        // Visibility is re-applied every frame from MobileControlCounter, so other code only needs
        // to change the counter.
        if (MobileControlCounter == 0)
        {
            Gas.SetActive(false);
            Brake.SetActive(false);
            Handbrake.SetActive(false);
            Left.SetActive(false);
            Right.SetActive(false);
            steering.SetActive(false);
            joyStick.SetActive(false);
        }
        else
        {
            // Gas, brake and handbrake show in every mode; only the widgets of the stored
            // ControlSelect mode are turned on, and gyro mode (2) adds none.
            Gas.SetActive(true);
            Brake.SetActive(true);
            Handbrake.SetActive(true);
            if (PlayerPrefs.GetInt("ControlSelect") == 1)
            {
                Left.SetActive(true);
                Right.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ControlSelect") == 0)
            {
                steering.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ControlSelect") == 3)
            {
                joyStick.SetActive(true);
            }
            else
            {
                Debug.Log("Gyro Controls");
            }
        }
        #endregion

        #region Level Clear VehicleDamage
        // Each level-specific script reports its own finish through a static flag; it is folded
        // into LevelClear and reset here so it is read only once.
        if (RescueLevel1Clear.LevelClear == true)
        {
            LevelClear = true;
            RescueLevel1Clear.LevelClear = false;
        }
        if (RescueLevel2LevelClear.LevelClear == true)
        {
            LevelClear = true;
            RescueLevel2LevelClear.LevelClear = false;
        }
        if (Level4Clear.LevelClear == true)
        {
            LevelClear = true;
            Level4Clear.LevelClear = false;
        }
        if (Level3Clear.LevelClear == true)
        {
            LevelClear = true;
            Level3Clear.LevelClear = false;
        }

        if (Level5Clear.LevelClear == true)
        {
            LevelClear = true;
            Level5Clear.LevelClear = false;
        }
        if (Level6Clear.LevelClear == true)
        {
            LevelClear = true;
            Level6Clear.LevelClear = false;
        }
        if (Level7Clear.LevelClear == true)
        {
            LevelClear = true;
            Level7Clear.LevelClear = false;
        }
        if (Level8Clear.LevelClear == true)
        {
            LevelClear = true;
            Level8Clear.LevelClear = false;
        }
        if (Level9Clear.LevelClear == true)
        {
            LevelClear = true;
            Level9Clear.LevelClear = false;
        }
        if (Level10Clear.LevelClear == true)
        {
            LevelClear = true;
            Level10Clear.LevelClear = false;
        }
        if (Level11Clear.LevelClear == true)
        {
            LevelClear = true;
            Level11Clear.LevelClear = false;
        }
        if (Level12Clear.LevelClear == true)
        {
            LevelClear = true;
            Level12Clear.LevelClear = false;
        }
        if (Level13Clear.LevelClear == true)
        {
            LevelClear = true;
            Level13Clear.LevelClear = false;
        }
        if (Level14Clear.LevelClear == true)
        {
            LevelClear = true;
            Level14Clear.LevelClear = false;
        }
        if (Level15Clear.LevelClear == true)
        {
            LevelClear = true;
            Level15Clear.LevelClear = false;
        }
        if (Level16Clear.LevelClear == true)
        {
            LevelClear = true;
            Level16Clear.LevelClear = false;
        }
        if (Level17Clear.LevelClear == true)
        {
            LevelClear = true;
            Level17Clear.LevelClear = false;
        }
        if (Level18Clear.LevelClear == true)
        {
            LevelClear = true;
            Level18Clear.LevelClear = false;
        }
        if (Level19Clear.LevelClear == true)
        {
            LevelClear = true;
            Level19Clear.LevelClear = false;
        }
        // A damage flag of 1 in PlayerPrefs fails the mission, and the key is reset so it is read
        // only once.
        if (PlayerPrefs.GetInt("Damage") == 1)
        {
            MissionFailed = true;
            PlayerPrefs.SetInt("Damage", 0);
        }
        #endregion

        #region Pause And Resume Ad Unit, Level Complete And Failed Functions

        #region Level Complete If Condition..........
        // Pausing or failing takes priority; a clear arriving while paused waits here until Resume
        // clears isPause.
        if (isPause == false && MissionFailed == false && LevelClear == true)
        {
            // The body runs once per scene load, since LevelClearAD goes false below while
            // LevelClear stays true.
            if (LevelClearAD == true)
            {
                BustedText.SetActive(true);
                RescueLevel1Clear.LevelClear = false;
                RescueLevel2LevelClear.LevelClear = false;
                Level4Clear.LevelClear = false;
                Level3Clear.LevelClear = false;

                Level5Clear.LevelClear = false;
                Level6Clear.LevelClear = false;
                Level7Clear.LevelClear = false;
                Level8Clear.LevelClear = false;
                Level9Clear.LevelClear = false;
                Level10Clear.LevelClear = false;
                Level11Clear.LevelClear = false;
                Level12Clear.LevelClear = false;
                Level13Clear.LevelClear = false;
                Level14Clear.LevelClear = false;
                Level15Clear.LevelClear = false;
                Level16Clear.LevelClear = false;
                Level17Clear.LevelClear = false;
                Level18Clear.LevelClear = false;
                Level19Clear.LevelClear = false;

                // Unlocks by the build index of the cleared scene, for build indices 2 to 31:
                // clearing build index 5 writes "UnlockedLevel5" = 1. Other indices unlock nothing
                // here.
                PlayerPrefs.SetInt("NextLevel", 1);
                if (SceneManager.GetActiveScene().buildIndex == 2)
                {
                    PlayerPrefs.SetInt("UnlockedLevel2", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 3)
                {
                    PlayerPrefs.SetInt("UnlockedLevel3", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 4)
                {
                    PlayerPrefs.SetInt("UnlockedLevel4", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 5)
                {
                    PlayerPrefs.SetInt("UnlockedLevel5", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 6)
                {
                    PlayerPrefs.SetInt("UnlockedLevel6", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 7)
                {
                    PlayerPrefs.SetInt("UnlockedLevel7", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 8)
                {
                    PlayerPrefs.SetInt("UnlockedLevel8", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 9)
                {
                    PlayerPrefs.SetInt("UnlockedLevel9", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 10)
                {
                    PlayerPrefs.SetInt("UnlockedLevel10", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 11)
                {
                    PlayerPrefs.SetInt("UnlockedLevel11", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 12)
                {
                    PlayerPrefs.SetInt("UnlockedLevel12", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 13)
                {
                    PlayerPrefs.SetInt("UnlockedLevel13", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 14)
                {
                    PlayerPrefs.SetInt("UnlockedLevel14", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 15)
                {
                    PlayerPrefs.SetInt("UnlockedLevel15", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 16)
                {
                    PlayerPrefs.SetInt("UnlockedLevel16", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 17)
                {
                    PlayerPrefs.SetInt("UnlockedLevel17", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 18)
                {
                    PlayerPrefs.SetInt("UnlockedLevel18", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 19)
                {
                    PlayerPrefs.SetInt("UnlockedLevel19", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 20)
                {
                    PlayerPrefs.SetInt("UnlockedLevel20", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 21)
                {
                    PlayerPrefs.SetInt("UnlockedLevel21", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 22)
                {
                    PlayerPrefs.SetInt("UnlockedLevel22", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 23)
                {
                    PlayerPrefs.SetInt("UnlockedLevel23", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 24)
                {
                    PlayerPrefs.SetInt("UnlockedLevel24", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 25)
                {
                    PlayerPrefs.SetInt("UnlockedLevel25", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 26)
                {
                    PlayerPrefs.SetInt("UnlockedLevel26", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 27)
                {
                    PlayerPrefs.SetInt("UnlockedLevel27", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 28)
                {
                    PlayerPrefs.SetInt("UnlockedLevel28", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 29)
                {
                    PlayerPrefs.SetInt("UnlockedLevel29", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 30)
                {
                    PlayerPrefs.SetInt("UnlockedLevel30", 1);
                }
                else if (SceneManager.GetActiveScene().buildIndex == 31)
                {
                    PlayerPrefs.SetInt("UnlockedLevel31", 1);
                }

                // Flags a level-complete ad request in PlayerPrefs for another script to read.
                PlayerPrefs.SetInt("LvlCompleteAdCallDB", 1);
                SteeringDisable = true;
                LevelClearAD = false;
            // Build index 4 shows the complete dialog at once; other levels wait 2.5 seconds with
            // BustedText showing. Invoke delays use scaled time, so they rely on timeScale still
            // being 1.
            if (SceneManager.GetActiveScene().buildIndex == 4)
            {
                Invoke("DelayMissionComplete", 0f);
            }
            else
            {
                Invoke("DelayMissionComplete", 2.5f);
            }
            PauseBtn.SetActive(false);
            CarTimer.SetActive(false);
            AudioListener.pause = true;
            MobileControlCounter = 0;
            // Time freezes 5.5 seconds after the clear, after the complete dialog has been shown.
            Invoke("DelayPaused", 5.5f);

            // Same numbering as the start event: build index 3 sends "level_complete2" and
            // "Clear_Level_2".
            int currectlevel = SceneManager.GetActiveScene().buildIndex - 1;
            string levelEventStr = "level_complete" + currectlevel;
            Dictionary<string, object> levelParams = new Dictionary<string, object>() { { "level_num", currectlevel } };
            Analytics.CustomEvent(levelEventStr, levelParams);
            Analytics.CustomEvent("LevelCompleteScreen");
            CustomAnalytics.eventMessage("Clear_Level_" + currectlevel);
            }
        }
        #endregion


        #region Level Pause Failed (

        // Runs every frame while paused, keeping the pause dialog up and the pause button and
        // timer hidden until Resume.
        if (MissionFailed == false && isPause == true)
        {
            PauseDialogue_English.SetActive(true);
            SteeringDisable = true;
            PauseBtn.SetActive(false);
            CarTimer.SetActive(false);
        }

        #endregion

        #region Level Failed..................

        // Runs every frame while failed and not paused. The dialog, hidden controls and muted
        // audio are re-applied each frame, while the ad flag, banner, analytics and the delayed
        // freeze run once through GameoverAd.
        if (isPause == false && MissionFailed == true)
        {
            VehicleDrop.VehicleDropBool = false;
            RewindClickBtn.SetActive(false);
            // The fail dialog is shown only when LanguageSet is 0; no other language value shows a
            // dialog here.
            if (PlayerPrefs.GetInt("LanguageSet") == 0)
            {
                LevelFailDialogue_English.SetActive(true);
            }
            PauseBtn.SetActive(false);
            CarTimer.SetActive(false);
            AudioListener.pause = true;

            if (GameoverAd == true)
            {
                PlayerPrefs.SetInt("LvlFailedAdCallDB", 1);
                rectangleBannerAd_aa_Script.ShowBanner();
                SteeringDisable = true;
                GameoverAd = false;
                // Time freezes 6.5 seconds after the failure, so the dialog appears while the
                // scene is still running.
                Invoke("DelayPaused", 6.5f);

                int currentlevel = SceneManager.GetActiveScene().buildIndex - 1;
                string levelfailedEventStr = "level_failed" + currentlevel;
                Dictionary<string, object> failParams = new Dictionary<string, object>() { { "level_num", currentlevel } };
                Analytics.CustomEvent(levelfailedEventStr, failParams);
                Analytics.CustomEvent("LevelFailedScreen");
                CustomAnalytics.eventMessage("Fail_Level_" + currentlevel);
            }

            MobileControlCounter = 0;


        }

        #endregion
        #endregion

        #region TIMER
        // The countdown stops once the level is clear, so convertTimeToIn keeps the whole seconds
        // left at the finish for GivingCashRewardAndStars.
        if (LevelClear == false)
        {
            if (usetimer)
            {
                CarBustedtimer -= Time.deltaTime;

                // The cast truncates toward zero: 12.7 seconds left gives 12.
                convertTimeToIn = ((int)CarBustedtimer);
            }
        }

        minutes = (int)CarBustedtimer / 60;
        seconds = (int)CarBustedtimer % 60;
        fraction = (int)(CarBustedtimer * 100) % 100;

        TimeShow.text = string.Empty + convertTimeToIn;

        // On the first expiry (Once 0) the time-ad dialog opens unless a result dialog is already
        // up, and the timer is held at 0. This branch repeats each frame until an ad result
        // arrives. After an extension (Once 1), a second expiry fails through No_Click.
        if (CarBustedtimer <= 0)
        {
            if (Once == 0)
            {
                if (!LevelCompleteDialogue_English.activeInHierarchy && !LevelFailDialogue_English.activeInHierarchy)
                {
                    RewardAdTimeDialogue.SetActive(true);
                }
                AdTimeBool = true;
                CarBustedtimer = 0;
            }
            else
            {
                No_Click();
            }
        }
        #endregion
    }
    #endregion

    #region MobileControlCounter True

    /// <summary>
    /// Called by Invoke two seconds after Start, so the controls, pause button and timer appear
    /// after the level has had time to settle.
    /// </summary>
    void MobileControlsTrue()
    {
        MobileControlCounter = 1;
        PauseBtn.SetActive(true);
        CarTimer.SetActive(true);
    }
    #endregion

    #region NEXT BUTTON CLICK......
    /// <summary>
    /// Clears the static clear flags, sets time running and unpauses audio before loading, because
    /// these all survive into the next scene.
    /// </summary>
    public void Next()
    {
        Time.timeScale = 1;
        IsAlreadyPaused = false;
        AudioListener.pause = false;
        int currectlevel = SceneManager.GetActiveScene().buildIndex - 1;
        CustomAnalytics.eventMessage("NextClick_Level_" + currectlevel);
        bannerHideRect();
        rectangleBannerAd_aa_Script.HideBanner();

        RescueLevel1Clear.LevelClear = false;
        RescueLevel2LevelClear.LevelClear = false;
        Level4Clear.LevelClear = false;
        Level3Clear.LevelClear = false;

        Level5Clear.LevelClear = false;
        Level6Clear.LevelClear = false;
        Level7Clear.LevelClear = false;
        Level8Clear.LevelClear = false;
        Level9Clear.LevelClear = false;
        Level10Clear.LevelClear = false;
        Level11Clear.LevelClear = false;
        Level12Clear.LevelClear = false;
        Level13Clear.LevelClear = false;
        Level14Clear.LevelClear = false;
        Level15Clear.LevelClear = false;
        Level16Clear.LevelClear = false;
        Level17Clear.LevelClear = false;
        Level18Clear.LevelClear = false;
        Level19Clear.LevelClear = false;

        MissionFailed = false;
        LevelClear = false;
        PlayerPrefs.SetInt("NextLevel", 1);

        // The click sound plays only when the stored "Sound Status" is exactly "True".
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(btn_click, 1.0f);
        }
        // Loads the next build index. Build indices 2 to 13 also write their own unlock key again;
        // from 14 up only the load happens, and 32 returns to build index 1.
        if (SceneManager.GetActiveScene().buildIndex == 2)
        {
            PlayerPrefs.SetInt("UnlockedLevel2", 1);
            // Load only turns on the activity indicator; Start of the loaded scene turns it off.
            StartCoroutine(Load());
            Application.LoadLevel(3);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 3)
        {
            PlayerPrefs.SetInt("UnlockedLevel3", 1);
            StartCoroutine(Load());
            Application.LoadLevel(4);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            PlayerPrefs.SetInt("UnlockedLevel4", 1);
            StartCoroutine(Load());
            Application.LoadLevel(5);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 5)
        {
            PlayerPrefs.SetInt("UnlockedLevel5", 1);
            StartCoroutine(Load());
            Application.LoadLevel(6);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 6)
        {
            PlayerPrefs.SetInt("UnlockedLevel6", 1);
            StartCoroutine(Load());
            Application.LoadLevel(7);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 7)
        {
            PlayerPrefs.SetInt("UnlockedLevel7", 1);
            StartCoroutine(Load());
            Application.LoadLevel(8);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 8)
        {
            PlayerPrefs.SetInt("UnlockedLevel8", 1);
            StartCoroutine(Load());
            Application.LoadLevel(9);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 9)
        {
            PlayerPrefs.SetInt("UnlockedLevel9", 1);
            StartCoroutine(Load());
            Application.LoadLevel(10);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 10)
        {
            PlayerPrefs.SetInt("UnlockedLevel10", 1);
            StartCoroutine(Load());
            Application.LoadLevel(11);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 11)
        {
            PlayerPrefs.SetInt("UnlockedLevel11", 1);
            StartCoroutine(Load());
            Application.LoadLevel(12);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 12)
        {
            PlayerPrefs.SetInt("UnlockedLevel12", 1);
            StartCoroutine(Load());
            Application.LoadLevel(13);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 13)
        {
            PlayerPrefs.SetInt("UnlockedLevel13", 1);
            StartCoroutine(Load());
            Application.LoadLevel(14);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 14)
        {
            StartCoroutine(Load());
            Application.LoadLevel(15);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 15)
        {
            StartCoroutine(Load());
            Application.LoadLevel(16);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 16)
        {
            StartCoroutine(Load());
            Application.LoadLevel(17);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 17)
        {
            StartCoroutine(Load());
            Application.LoadLevel(18);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 18)
        {
            StartCoroutine(Load());
            Application.LoadLevel(19);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 19)
        {
            StartCoroutine(Load());
            Application.LoadLevel(20);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 20)
        {
            StartCoroutine(Load());
            Application.LoadLevel(21);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 21)
        {
            StartCoroutine(Load());
            Application.LoadLevel(22);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 22)
        {
            StartCoroutine(Load());
            Application.LoadLevel(23);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 23)
        {
            StartCoroutine(Load());
            Application.LoadLevel(24);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 24)
        {
            StartCoroutine(Load());
            Application.LoadLevel(25);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 25)
        {
            StartCoroutine(Load());
            Application.LoadLevel(26);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 26)
        {
            StartCoroutine(Load());
            Application.LoadLevel(27);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 27)
        {
            StartCoroutine(Load());
            Application.LoadLevel(28);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 28)
        {
            StartCoroutine(Load());
            Application.LoadLevel(29);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 29)
        {
            StartCoroutine(Load());
            Application.LoadLevel(30);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 30)
        {
            StartCoroutine(Load());
            Application.LoadLevel(31);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 31)
        {
            StartCoroutine(Load());
            Application.LoadLevel(32);
        }
        else if (SceneManager.GetActiveScene().buildIndex == 32)
        {
            StartCoroutine(Load());
            Application.LoadLevel(1);
        }
    }
    #endregion

    #region RESTART BUTTON CLICK......
    /// <summary>
    /// Resets the shared statics and reloads the current build index; Start then rebuilds the rest
    /// of the level state.
    /// </summary>
    public void RestartLevel()
    {
        Time.timeScale = 1;
        IsAlreadyPaused = false;
        int currectlevel = SceneManager.GetActiveScene().buildIndex - 1;
        CustomAnalytics.eventMessage("RestartClick_Level_" + currectlevel);
        bannerHideRect();
        SteeringDisable = false;
        MissionFailed = false;
        LevelClear = false;

        RescueLevel1Clear.LevelClear = false;
        RescueLevel2LevelClear.LevelClear = false;
        Level4Clear.LevelClear = false;
        Level3Clear.LevelClear = false;

        Level5Clear.LevelClear = false;
        Level6Clear.LevelClear = false;
        Level7Clear.LevelClear = false;
        Level8Clear.LevelClear = false;
        Level9Clear.LevelClear = false;
        Level10Clear.LevelClear = false;
        Level11Clear.LevelClear = false;
        Level12Clear.LevelClear = false;
        Level13Clear.LevelClear = false;
        Level14Clear.LevelClear = false;
        Level15Clear.LevelClear = false;
        Level16Clear.LevelClear = false;
        Level17Clear.LevelClear = false;
        Level18Clear.LevelClear = false;
        Level19Clear.LevelClear = false;

        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(btn_click, 1.0f);
        }

        StartCoroutine(Load());
        Application.LoadLevel(SceneManager.GetActiveScene().buildIndex);
    }
    #endregion

    #region RESUME BUTTON CLICK......
    /// <summary>
    /// Undoes PauseClick. Clearing IsAlreadyPaused together with setting timeScale stops LateUpdate
    /// from freezing time again on the same frame.
    /// </summary>
    public void Resume()
    {
        Time.timeScale = 1;
        IsAlreadyPaused = false;
        isPause = false;
        bannerHideRect();
        rectangleBannerAd_aa_Script.HideBanner();

        SteeringDisable = false;
        MobileControlCounter = 1;
        AudioListener.pause = false;
        PauseBtn.SetActive(true);
        CarTimer.SetActive(true);
        PauseDialogue_English.SetActive(false);

        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(btn_click, 1.0f);
        }
    }
    #endregion

    #region HOME BUTTON CLICK......

    /// <summary>
    /// Resets the shared statics and loads build index 1 after half a second.
    /// </summary>
    public void MainMenu()
    {
        // DelayMenu is scheduled with Invoke, which runs on scaled time, so timeScale must be
        // non-zero first or the menu load would never happen.
        Time.timeScale = 1;
        IsAlreadyPaused = false;
        int currectlevel = SceneManager.GetActiveScene().buildIndex - 1;
        CustomAnalytics.eventMessage("MenuClick_Level_" + currectlevel);
        bannerHideRect();
        rectangleBannerAd_aa_Script.HideBanner();

        SteeringDisable = false;
        MissionFailed = false;
        LevelClear = false;

        RescueLevel1Clear.LevelClear = false;
        RescueLevel2LevelClear.LevelClear = false;
        Level4Clear.LevelClear = false;
        Level3Clear.LevelClear = false;

        Level5Clear.LevelClear = false;
        Level6Clear.LevelClear = false;
        Level7Clear.LevelClear = false;
        Level8Clear.LevelClear = false;
        Level9Clear.LevelClear = false;
        Level10Clear.LevelClear = false;
        Level11Clear.LevelClear = false;
        Level12Clear.LevelClear = false;
        Level13Clear.LevelClear = false;
        Level14Clear.LevelClear = false;
        Level15Clear.LevelClear = false;
        Level16Clear.LevelClear = false;
        Level17Clear.LevelClear = false;
        Level18Clear.LevelClear = false;
        Level19Clear.LevelClear = false;

        StartCoroutine(Load());
        Invoke("DelayMenu", 0.5f);
    }


    void DelayMenu()
    {
        Application.LoadLevel(1);
    }

    #endregion

    #region PAUSE BUTTON CLLICK......

    /// <summary>
    /// isPause and the hidden controls take effect at once, but the actual freeze is delayed 0.5
    /// seconds through DelayPauseCall, which still fires because timeScale is 1 until then.
    /// </summary>
    public void PauseClick()
    {
        int currectlevel = SceneManager.GetActiveScene().buildIndex - 1;
        CustomAnalytics.eventMessage("PauseClick_Level_" + currectlevel);

        // Flags a pause ad request in PlayerPrefs for another script to read.
        PlayerPrefs.SetInt("PauseAdCallDB", 1);
        // The rectangle banner is shown only on screens at least 1280 by 720 pixels.
        if (Screen.width >= 1280 && Screen.height >= 720)
        {
            bannerShowRectangle();
            rectangleBannerAd_aa_Script.ShowBanner();
        }
        PauseBtn.SetActive(false);
        AudioListener.pause = true;
        isPause = true;
        MobileControlCounter = 0;

        Invoke("DelayPauseCall", 0.5f);

    }

    /// <summary>
    /// Sets IsAlreadyPaused so that LateUpdate and OnApplicationPause keep the freeze until a
    /// button handler clears it.
    /// </summary>
    void DelayPauseCall()
    {
        IsAlreadyPaused = true;
        Time.timeScale = 0f;
    }


    #endregion

    #region SteeringControlSelect Function....
    public void SteeringControlSelect()
    {
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(btn_click, 1.0f);
        }
    }
    #endregion

    public void TiltControlSelect()
    {
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(btn_click, 1.0f);
        }
    }

    public void TouchControlSelect()
    {
        if (PlayerPrefs.GetString("Sound Status") == "True")
        {
            GetComponent<AudioSource>().PlayOneShot(btn_click, 1.0f);
        }
    }


    /// <summary>
    /// Invoked after a level clear. The complete dialog is activated before RewardOnLevelComplete,
    /// because GameObject.Find only finds active objects and the reward labels and stars are looked
    /// up by name.
    /// </summary>
    void DelayMissionComplete()
    {
        BustedText.SetActive(false);
        LevelCompleteDialogue_English.SetActive(true);

        rectangleBannerAd_aa_Script.ShowBanner();
        RewardOnLevelComplete();
    }
    /// <summary>
    /// Freezes time without setting IsAlreadyPaused, so returning to the app through
    /// OnApplicationPause sets timeScale back to 1 after this freeze.
    /// </summary>
    void DelayPaused()
    {
        Time.timeScale = 0;
    }

    #region Coroutine Callin For Load Screen

    /// <summary>
    /// Turns on the small activity indicator and yields once; the scene load that follows it runs
    /// in the caller.
    /// </summary>
    IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0f);
    }
    #endregion

    #region Rewind Save Support
    /// <summary>
    /// Toggles the rewind. Starting it schedules StopRewinding after five seconds; a second click
    /// while running stops it. Either way the save-me timeout is cancelled and the button is
    /// hidden.
    /// </summary>
    public void RewindBtnClick()
    {
        if (RewindManager.RewindStarted == false)
        {
            RewindManager.StartRewind();
            VehicleDrop.VehicleDropBool = false;
            Invoke("StopRewinding", 5f);
        }
        else
        {
            RewindManager.StopRewind();
        }
        SavemeBool = false;
        savemeTime = 0;
        VehicleDrop.VehicleDropBool = false;
        RewindClickBtn.SetActive(false);
    }

    /// <summary>
    /// Caps RewindCounter at 1, so the next drop offers the ad dialog, and stops the rewind. If
    /// nothing is frozen it then freezes all for one second, so play resumes from the rewound
    /// state.
    /// </summary>
    void StopRewinding()
    {
        VehicleDrop.VehicleDropBool = false;
        if (RewindCounter < 1)
        {
            RewindCounter++;
        }
        if (RewindCounter > 1)
        {
            RewindCounter = 1;
        }
        RewindManager.StopRewind();

        if (RewindManager.Freezed == false)
        {
            RewindManager.FreezeAll();
            Invoke("UnFreezingAll", 1f);
        }
    }
    void UnFreezingAll()
    {
        if (RewindManager.Freezed == true)
        {
            RewindManager.UnfreezeAll();
        }
    }

    /// <summary>
    /// Only records an ad request, and only with a network connection; the outcome comes back
    /// through the RewardWacthed key handled in Update.
    /// </summary>
    public void Yes_Click()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            PlayerPrefs.SetInt("RewardAdCallDB", 1);
        }
    }
    /// <summary>
    /// Declining the offer, or a second timer expiry, ends the save-me state and fails the mission;
    /// Update's failure branch shows the result on the next frame.
    /// </summary>
    public void No_Click()
    {
        SavemeBool = false;
        savemeTime = 0;
        VehicleDrop.VehicleDropBool = false;
        RewardAdDialogue.SetActive(false);
        RewindClickBtn.SetActive(false);
        MissionFailed = true;
    }
    #endregion

    #region RateUSes
    /// <summary>
    /// With no network the panel just closes. The first rating opens the store page and sets
    /// Rate_Ok to 1; later clicks only close the panel, and Start hides it in some scenes once
    /// Rate_Ok is 1.
    /// </summary>
    public void Rate_Us()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Rate_Us_Panel.SetActive(false);
            return;
        }
        if (PlayerPrefs.GetInt("Rate_Ok") == 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.velnerel.truck.simulator.rescueexcavator");
            PlayerPrefs.SetInt("Rate_Ok", 1);
        }
        else
        {
            Rate_Us_Panel.SetActive(false);
        }
    }
    #endregion

    #region On Disable....
    /// <summary>
    /// Cancels each pending delayed call so none of them runs after this component is disabled, for
    /// example during a scene change.
    /// </summary>
    void OnDisable()
    {
        if (IsInvoking("MobileControlsTrue"))
        {
            CancelInvoke("MobileControlsTrue");
        }
        if (IsInvoking("DelayMissionComplete"))
        {
            CancelInvoke("DelayMissionComplete");
        }
        if (IsInvoking("DelayPaused"))
        {
            CancelInvoke("DelayPaused");
        }
        if (IsInvoking("DelayMenu"))
        {
            CancelInvoke("DelayMenu");
        }
        if (IsInvoking("StopRewinding"))
        {
            CancelInvoke("StopRewinding");
        }
        if (IsInvoking("UnFreezingAll"))
        {
            CancelInvoke("UnFreezingAll");
        }
    }
    #endregion

    #region Mission Complete Function......

    void RewardOnLevelComplete()
    {
        TimeCalculationForReward();
    }
    /// <summary>
    /// Thresholds are fixed shares of the starting countdown. With a 100 second budget, three stars
    /// need 60 seconds left and two stars need 40.
    /// </summary>
    void TimeCalculationForReward()
    {
        float _3StarTime = timeCalculated * 0.6f;
        float _2StarTime = timeCalculated * 0.4f;

        GivingCashRewardAndStars(_3StarTime, _2StarTime);
    }

    /// <summary>
    /// Worked example with a 100 second budget and 70 seconds left: realreward 60 + 70 = 130,
    /// Bonusreward 40, Topreward 170, three stars. With 45 seconds left: 105, 40, 145, two stars.
    /// Below 40 seconds only Star1 is enabled.
    /// </summary>
    void GivingCashRewardAndStars(float _3Stars, float _2Stars)
    {
        int realreward = ((int)_3Stars + convertTimeToIn);
        int Bonusreward = ((int)_2Stars);
        int Topreward = realreward + Bonusreward;
        // Each label gets a ":" prefix before its number; the objects must be active under the
        // complete dialog, or Find returns null.
        GameObject.Find("RealReward").gameObject.GetComponent<Text>().text = ":" + realreward;
        GameObject.Find("BonusReward").gameObject.GetComponent<Text>().text = ":" + Bonusreward;
        GameObject.Find("TotalReward").gameObject.GetComponent<Text>().text = ":" + Topreward;
        if (convertTimeToIn >= _3Stars)
        {
            GameObject.Find("Star1").gameObject.GetComponent<Image>().enabled = true;
            GameObject.Find("Star2").gameObject.GetComponent<Image>().enabled = true;
            GameObject.Find("Star3").gameObject.GetComponent<Image>().enabled = true;
        }
        else if (convertTimeToIn >= _2Stars && convertTimeToIn < _3Stars)
        {
            GameObject.Find("Star1").gameObject.GetComponent<Image>().enabled = true;
            GameObject.Find("Star2").gameObject.GetComponent<Image>().enabled = true;
        }
        else
        {
            GameObject.Find("Star1").gameObject.GetComponent<Image>().enabled = true;
        }
        // Topreward is passed to PlayerPrefManager.SetCash.
        PlayerPrefManager.SetCash(Topreward);
    }

    #endregion

    #region OnApplicationPause Function....
    /// <summary>
    /// OnApplicationPause Function For Pause And Resume When Window Make Minimize
    /// </summary>
    /// <param name="isPause">If is true then game paused on minimize. If false then resume on maximise.</param>

    void OnApplicationPause(bool isPause)
    {
        // The parameter hides the static isPause field, so these branches read the app's focus
        // state and never change the in-game pause flag.
        if (isPause) // App Minimize
        {
            int currectlevel = SceneManager.GetActiveScene().buildIndex - 1;
            CustomAnalytics.eventMessage("ForceMinimize_Level_" + currectlevel);
            Time.timeScale = 0;
        }
        else // App maximize
        {
            int currectlevel = SceneManager.GetActiveScene().buildIndex - 1;
            CustomAnalytics.eventMessage("ForceMaximize_Level_" + currectlevel);
            // Restores a pause the player made before minimising; otherwise time restarts.
            if (IsAlreadyPaused == true)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
        }
    }
    #endregion
}
