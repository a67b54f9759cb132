/*
 * Runs the gameplay-scene UI: intro camera, level objective, countdown timer, pause, fail and
 * complete dialogs, and on-screen buttons that drive the EVP vehicle input.
 * MyGameConstants.levelNo picks this level's objective and time limit as index levelNo - 1. Play
 * starts frozen: the objective dialog sets a near-zero Time.timeScale, and OkButtonClicked
 * restores 1, enables the controls and sets isGameStarted, which lets the timer count. GameFail
 * and GameComplete both disable the controls and stop the timer coroutine; completion also unlocks
 * the next level and grants XP. Scene changes go through MyGameConstants.sceneToLoad and the
 * loading object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EVP;

public class UIHandler : MonoBehaviour
{
    public GameObject controls;
    public GameObject timeBar;

    public GameObject objDialog;
    public GameObject pauseDialog;
    public GameObject levelFailDialog;
    public GameObject levelCompleteDialog;

    public Text objText;
    public Text timeText;

    public GameObject loading;
    public GameObject map;
    public GameObject mapCamera;
    public GameObject standCamera;
    public GameObject StartCam;
    public GameObject StartCam34;
    public GameObject MainCamera;

    public VehicleManager vehicleManagerHandler;
    public VehicleStandardInput vehicleStandardInputHandler;
    public SoundManager soundManager;

    float timeOfLevel;

    /// <summary>
    /// One objective per level, 15 entries for levels 1 to 15, read at index levelNo - 1.
    /// </summary>
    string[] objectives = new string[]{"Soldier! Welcome to Us Base Camp.Go and pick the Men in Uniform.",
        "Commando's are waiting, let's transport them.",
        "Get on the driving seat and ride the Army Soldier's.",

        "Soilder's are waiting, let's transport them.",

        "Go and drive through off road track to drop the army soldier's ",
        "Get on the driving seat and ride the Army Soldier.",


        "Go the next bas checkpost and be carefull in hilly tracks",
        "Soilder's are waiting, let's transport them.",
        "Get on the driving seat and ride the Soilder's.",
        

        "Army Soldier's are waiting, let's transport them.",

        "Let's start your transportation day!",
        "Get on the driving seat and ride the Army Soldier's.",

        "Commando's are waiting, let's transport them.",

         "Soldier! The army needs your srvices to transport army men.",
            "Get on the driving seat and ride the Commando's.",
                        };

    /// <summary>
    /// Time limit in seconds per level, in the same order as objectives; level 5 gets 400 seconds,
    /// shown as "6 : 40".
    /// </summary>
    int[] time = new int[]{300, 300, 300, 300, 400, 300, 300, 300, 350, 400, 350, 270, 300,400,400};

    bool isGameStarted;
    /// <summary>
    /// Kept so the countdown can be stopped from GameFail, GameComplete and inside DisplayTime
    /// itself.
    /// </summary>
    Coroutine timeCo;
    bool once = false;

    // Use this for initialization
    void Start()
    {
        once = false;
        soundManager.PlayGamePlayMusic();
        SetControls(false);
        // levelNo must be between 1 and 15 to index this array and objectives.
        timeOfLevel = time[MyGameConstants.levelNo - 1];
        timeText.text = ToMinuteSeconds();
        // AnimatedCamera and ShowObjDialog both wait 3 seconds, so the switch to the main camera
        // and the objective dialog come together; the timer runs from here but counts down only
        // once isGameStarted is set.
        StartCoroutine(AnimatedCamera());
        timeCo = StartCoroutine(DisplayTime());
        StartCoroutine(ShowObjDialog());

        ConsoliGSSUtills.showBanner();
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // Escape pauses only during active play with no pause dialog open; once blocks repeats
            // for one second.
            if (isGameStarted && !pauseDialog.activeInHierarchy && !once)
            {
                once = true;
                PauseButtonClicked();
                StartCoroutine("allowAgain");
            }
        }
    }

    IEnumerator allowAgain()
    {
        yield return new WaitForSeconds(1);
        once = false;
    }
    public void SetControls(bool val)
    {
        controls.SetActive(val);
        timeBar.SetActive(val);
        standCamera.SetActive(val);
    }
    public void makeButtonsInteractable()
    {
        // Each child of controls must carry a Button component for both of these loops.
        for (int i = 0; i < controls.transform.childCount; i++)
        {
            controls.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
    }
    public void makeButtonsIntractable()
    {
        for (int i = 0; i < controls.transform.childCount; i++)
        {
            controls.transform.GetChild(i).GetComponent<Button>().interactable = false;
        }
    }

    IEnumerator ShowObjDialog()
    {
        objText.text = objectives[MyGameConstants.levelNo-1];
        yield return new WaitForSeconds(3);
        objDialog.SetActive(true);
        // A scale of 0.0001 makes DisplayTime's one-second wait last about 10,000 real seconds, so
        // the clock effectively stops until OkButtonClicked sets the scale back to 1.
        Time.timeScale = 0.0001f;
    }


    public void ShowDestinationObjDialog()
    {
        objText.text = "Drop Soilder's at their Destination";
        SetControls(false);
        // Clearing isGameStarted stops both the countdown and the Escape pause until
        // OkButtonClicked starts play again.
        isGameStarted = false;
        objDialog.SetActive(true);
        Time.timeScale = 0;
    }
    IEnumerator AnimatedCamera()
    {
        yield return new WaitForSeconds(3);
        // Buses 1 and 2 use StartCam; any other bus uses StartCam34.
        if(MyGameConstants.busNo == 1 || MyGameConstants.busNo == 2)
            StartCam.SetActive(false);
        else
            StartCam34.SetActive(false);
        MainCamera.SetActive(true);
    }
    IEnumerator DisplayTime()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);

            // Checked before the decrement, so reaching 0 triggers the fail on the next tick;
            // isGameFailOnce keeps this path from calling GameFail twice.
            if (timeOfLevel <= 0)
            {
                if (!isGameFailOnce)
                {
                    isGameFailOnce = true;
                    GameFail();
                }
                StopCoroutine(timeCo);
            }

            if (isGameStarted)
            {
                if (timeOfLevel >= 0)
                {
                    timeOfLevel--;
                    timeText.text = ToMinuteSeconds();

                    // The colour changes at 10: going from 10 to 9 shows "0 : 09" in red.
                    if (timeOfLevel >= 10)
                    {
                        timeText.color = Color.white;
                    }
                    if (timeOfLevel < 10 && timeOfLevel >= 0)
                    {
                        timeText.color = Color.red;
                    }
                }
            }
        }
    }

    string ToMinuteSeconds()
    {
        // For 125 seconds, min is 2 and sec is 5, giving "2 : 05"; the branch below adds the
        // leading zero only for seconds under 10.
        int min = (int)(timeOfLevel / 60);
        int sec = (int)(timeOfLevel % 60);

        if (sec >= 10)
        {
            return min + " : " + sec;
        }
        return min + " : 0" + sec;
    }

    /// <summary>
    /// Guards only the timer path; Water_LevelFail calls GameFail directly.
    /// </summary>
    bool isGameFailOnce = false;
    public void GameFail()
    {
        soundManager.StopGamePlayMusic();
        // Disabling VehicleAudio on the driven vehicle silences it under the fail sound.
        vehicleStandardInputHandler.target.GetComponent<VehicleAudio>().enabled = false;
        soundManager.PlayLevelFailSound();
        SetControls(false);
        isGameStarted = false;
        StopCoroutine(timeCo);
        vehicleStandardInputHandler.target.GetComponent<Rigidbody>().isKinematic = true;
        levelFailDialog.SetActive(true);
        ConsoliGSSUtills.logScreen("Level Fail");
        ConsoliGSSUtills.showAd(2);
    }

    public void GameComplete()
    {
        soundManager.StopGamePlayMusic();
        vehicleStandardInputHandler.target.GetComponent<VehicleAudio>().enabled = false;
        soundManager.PlayLevelCompleteSound();
        SetControls(false);
        isGameStarted = false;
        StopCoroutine(timeCo);

        // Unlocks only when the highest unlocked level is finished: with 4 unlocked, finishing
        // level 4 stores 5, while replaying level 2 changes nothing.
        if (MyGameConstants.levelNo == PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked, 1))
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, (MyGameConstants.levelNo + 1));
        }
        BonusOnCompletion();
        levelCompleteDialog.SetActive(true);
        ConsoliGSSUtills.logScreen("Level Complete");
        ConsoliGSSUtills.showAd(2);
    }

    void BonusOnCompletion()
    {
        // Adds 500 to the stored XP; MenuHandler reads the new balance in its Start.
        PlayerPrefs.SetInt(MyPlayerPrefs.XPs, PlayerPrefs.GetInt(MyPlayerPrefs.XPs, 0) + 500);
    }

    //Dialog Buttons
    public void OkButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        objDialog.SetActive(false);
        SetControls(true);
        Time.timeScale = 1;
        isGameStarted = true;
    }

    public void PauseButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        soundManager.PauseGamePlayMusic();
        vehicleStandardInputHandler.target.GetComponent<VehicleAudio>().enabled = false;

        pauseDialog.SetActive(true);
        ConsoliGSSUtills.showAd(3);
        // isGameStarted stays true, so the countdown is only slowed: one second of game time takes
        // about 100,000 real seconds until ResumeButtonClicked restores 1.
        Time.timeScale = 0.00001f;
    }

    public void ResumeButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        soundManager.ResumeGamePlayMusic();
        vehicleStandardInputHandler.target.GetComponent<VehicleAudio>().enabled = true;
        pauseDialog.SetActive(false);
        Time.timeScale = 1;
    }

    public void RestartButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        // Time.timeScale is global and outlasts scene loads, so it is reset before leaving.
        Time.timeScale = 1;
        MyGameConstants.sceneToLoad = 2;
        loading.SetActive(true);
    }

    public void HomeButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        Time.timeScale = 1;
        ConsoliGSSUtills.showAd(1);
        ConsoliGSSUtills.logScreen("Back to MainMenu");
        MyGameConstants.sceneToLoad = 1;
        loading.SetActive(true);

    }

    public void NextButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        // Watch-video levels return to the menu instead of advancing.
        if (MyGameConstants.isWatchVideoLevel)
        {
            Time.timeScale = 1;
            MyGameConstants.sceneToLoad = 1;
            loading.SetActive(true);
        }
        else
        {
            // Wraps from 15 back to 1, matching the 15 entries in objectives and time.
            if (MyGameConstants.levelNo != 15)
                MyGameConstants.levelNo++;
            else
                MyGameConstants.levelNo = 1;

            Time.timeScale = 1;
            MyGameConstants.sceneToLoad = 2;
            loading.SetActive(true);
        }
    }

    public void AcceleratorDown()
    {
        // Each control has a press and release pair: press sets the input to 1 (steering uses -1
        // or 1), and release sets it back to 0.
        vehicleStandardInputHandler.forwardInput = 1;
    }

    public void AcceleratorUp()
    {
        vehicleStandardInputHandler.forwardInput = 0;
    }

    public void ReverseDown()
    {
        vehicleStandardInputHandler.reverseInput = 1;
    }

    public void ReverseUp()
    {
        vehicleStandardInputHandler.reverseInput = 0;
    }

    public void SteerLeftDown()
    {
        vehicleStandardInputHandler.steerInput = -1;
    }
    public void SteerRightDown()
    {
        vehicleStandardInputHandler.steerInput = 1;
    }

    /// <summary>
    /// A single release handler serves both steering buttons.
    /// </summary>
    public void SteerLeftRightUp()
    {
        vehicleStandardInputHandler.steerInput = 0;
    }

    public void HandBrakeDown()
    {
        vehicleStandardInputHandler.handbrakeInput = 1;
    }

    public void HandBrakeUp()
    {
        vehicleStandardInputHandler.handbrakeInput = 0;
    }

    public void ResetVehicle()
    {
        soundManager.PlayButtonClickSound();
        vehicleStandardInputHandler.target.ResetVehicle();
    }
    public void RepairVehicle()
    {

    }

    public void NOSButtonDown()
    {
        // Requires a VehicleNitro component on the driven vehicle.
        vehicleStandardInputHandler.target.gameObject.GetComponent<VehicleNitro>().NOSButtonDown();
    }

    public void NOSButtonUp()
    {
        vehicleStandardInputHandler.target.gameObject.GetComponent<VehicleNitro>().NOSButtonUp();
    }

    public void ChangeCamera()
    {
        soundManager.PlayButtonClickSound();
        vehicleManagerHandler.cameraController.ChangeCamera();
    }
}
