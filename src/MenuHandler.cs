/*
 * Runs the main-menu scene as three screens in sequence (main menu, level selection, bus
 * selection), switching them by toggling GameObjects and changing the music on SoundManager.
 * Progress is kept in PlayerPrefs: the unlocked-level count, an XP balance spent like cash, and a
 * "Bus"+number ownership flag for each bus. Choices for the gameplay scene are passed on through
 * MyGameConstants static fields. Rewarded-video completion arrives through a ConsoliAds event
 * subscribed in OnEnable, and MyGameConstants.xpProvided, set just before the video is shown,
 * decides whether the video pays 200 XP or opens a level. Store purchases go through
 * GSSInAppPurchases, which reports back to this object through PurchaseSuccessful.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour, IGSSInAppPurchases
{
    /// <summary>
    /// Set in Start only while empty, so the first MenuHandler to start keeps the static reference.
    /// </summary>
    public static MenuHandler instance;
    public SoundManager soundManager;
    //First Screen
    public GameObject mainMenu;
    //Second Screen
    public GameObject levelSelection;
    //Third Screen
    public GameObject busSelectionBGCanvas;
    public GameObject busSelectionUI;
    public GameObject buses;
    //LoadingScreen
    public GameObject loading;
    //Prefab
    public GameObject ConsoliPrefab;
    public GameObject removeAdsButton;
    //Level Selection
    public GameObject levelLockedDialog;
    /// <summary>
    /// Indexed by level number minus one; Start hides the first totalLevelsUnlocked entries here
    /// and in watchVideo, so both arrays need at least that many elements.
    /// </summary>
    public GameObject[] Locks;
    public GameObject[] watchVideo;
    int totalLevelsUnlocked;
    //Bus Selection
    public GameObject selectButton;
    public GameObject rightButton;
    public GameObject leftButton;
    /// <summary>
    /// One-based number of the bus on show; it indexes the children of buses and cost as
    /// selectedBusNum - 1, and it builds the "Bus"+number PlayerPrefs key.
    /// </summary>
    public int selectedBusNum;
    public GameObject busLockedDialog;
    public GameObject RateusDialoge;
    public GameObject Setting;
    public GameObject aboutus;
    public GameObject unlockAllButton;
    public Text XPText;
    public Text costText;
    /// <summary>
    /// XP price per bus, with index 0 for bus 1; CheckForUnlock displays it and BuyButtonClicked
    /// charges it.
    /// </summary>
    public int[] cost;
    /// <summary>
    /// Working copy of the stored XP balance; every change is written back to PlayerPrefs or
    /// re-read from it so the label and the stored value agree.
    /// </summary>
    int cash;

    public GameObject notEnoughCashDialog;

    //InApps
    string prefix = "com.elritro.offroad.us.army.coachbusdriving.";
    string removeAds = "com.elritro.offroad.us.army.coachbusdriving.removeads";
    string unlockAllBuses = "com.elritro.offroad.us.army.coachbusdriving.unlockall";

    /// <summary>
    /// Debounce for Escape: Input.GetKey reports true on every frame the key is held, so this stays
    /// set until allowAgain clears it one second later.
    /// </summary>
    bool once = false;

    private void Awake()
    {
        soundManager.PlayMainMenuMusic();
        MyGameConstants.isWatchVideoLevel = false;
        // Bus 1 is marked owned on every Awake, so the default selection of 1 passes
        // CheckForUnlock.
        PlayerPrefs.SetInt(MyPlayerPrefs.Bus1, 1);
        selectedBusNum = 1;

        // Invoke looks the method up by name, so renaming ShowBanner stops the banner without any
        // compile error.
        Invoke("ShowBanner", 5);
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps a disabled or destroyed menu from
        // handling the static event.
        ConsoliAds.onRewardedVideoAdShownEvent += OnWatchVideoAdComplete;
    }

    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdShownEvent -= OnWatchVideoAdComplete;
    }
    void ShowBanner()
    {
        ConsoliGSSUtills.showBanner();
    }

    // Use this for initialization
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        //Set Level
        totalLevelsUnlocked = PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked, 1);
        // With 3 levels unlocked, the lock and watch-video overlays at indices 0 to 2 are hidden.
        for (int i = 0; i < totalLevelsUnlocked; i++)
        {
            Locks[i].SetActive(false);
            watchVideo[i].SetActive(false);
        }

        //Set XP
        cash = PlayerPrefs.GetInt(MyPlayerPrefs.XPs, 0);
        // "n0" adds group separators and drops decimals; under an English culture, 12500 shows as
        // "12,500".
        XPText.text = cash.ToString("n0");

        // Sets the locked dialog and the select button for the default bus, 1.
        CheckForUnlock();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            // The exit ad is offered only while the main menu is showing, and once blocks a repeat
            // until allowAgain runs.
            if (mainMenu.activeInHierarchy && !once)
            {
                once = true;
                soundManager.PlayButtonClickSound();
                ConsoliGSSUtills.showExitAd();
                // Started by name as a string, so the coroutine's name must stay "allowAgain".
                StartCoroutine("allowAgain");
            } 
        }
    }

    IEnumerator allowAgain()
    {
        yield return new WaitForSeconds(1);
        once = false;
    }


    //Main Menu Events
    public void PlayButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        mainMenu.SetActive(false);
        levelSelection.SetActive(true);
        soundManager.StopMainMenuMusic();
        soundManager.PlaySelectionScreenMusic();
    }

    public void RateUsButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
    }

    //Level Selection Events
    public void LevelButtonClicked(int levelNo)
    {
        soundManager.PlayButtonClickSound();
        Debug.Log(levelNo + " Level No");
        Debug.Log(totalLevelsUnlocked + "Total Levels Unlocked");
        // Level numbers are one-based: with 3 unlocked, level 3 opens bus selection and level 4
        // shows the locked dialog.
        if (levelNo <= totalLevelsUnlocked)
        {
            MyGameConstants.levelNo = levelNo;
            // Clearing the flag makes UIHandler.NextButtonClicked move on to the next level after
            // this one instead of returning to the menu.
            MyGameConstants.isWatchVideoLevel = false;
            levelSelection.SetActive(false);
            busSelectionBGCanvas.SetActive(true);
            busSelectionUI.SetActive(true);
            buses.SetActive(true);
        }
        else
        {
            levelLockedDialog.SetActive(true);
        }
    }
    /// <summary>
    /// Stores the level, then clears xpProvided so that OnWatchVideoAdComplete takes its level
    /// branch when the video finishes.
    /// </summary>
    public void WatchVideoToUnlockLevel(int value)
    {
        soundManager.PlayButtonClickSound();
        MyGameConstants.levelNo = value;
        MyGameConstants.xpProvided = false;
        ConsoliGSSUtills.showRewardedVideo();
    }

    public void BackButtonLevelSelectionClicked()
    {
        soundManager.PlayButtonClickSound();
        mainMenu.SetActive(true);
        levelSelection.SetActive(false);
        soundManager.StopSelectionScreenMusic();
        soundManager.PlayMainMenuMusic();
        ConsoliGSSUtills.showAd(1);
    }

    public void OkButtonLevelLockedDialogClicked()
    {
        soundManager.PlayButtonClickSound();
        levelLockedDialog.SetActive(false);
    }

    //Bus Selection Events

    public void SelectButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        // The target scene is stored before the loading object is turned on; UIHandler uses the
        // same field with 2 to replay a level and 1 for the menu.
        MyGameConstants.sceneToLoad = 2;
        loading.SetActive(true);
    }

    public void BackButtonBusSelectionClicked()
    {
        soundManager.PlayButtonClickSound();
        levelSelection.SetActive(true);
        busSelectionBGCanvas.SetActive(false);
        busSelectionUI.SetActive(false);
        buses.SetActive(false);
    }

    void CheckForUnlock()
    {
        // A missing key reads as 0 and counts as locked; for example, bus 3 with no key shows the
        // dialog priced at cost[2].
        if (PlayerPrefs.GetInt("Bus" + selectedBusNum, 0).Equals(0))
        {
            busLockedDialog.SetActive(true);
            selectButton.SetActive(false);
            costText.text = "Use " + (cost[selectedBusNum - 1].ToString("n0") + " XPs to unlock this Bus");
        }
        else
        {
            busLockedDialog.SetActive(false);
            selectButton.SetActive(true);
            // Only an owned bus is written to busNo, so after browsing, busNo holds the last owned
            // bus that was shown.
            MyGameConstants.busNo = selectedBusNum;
        }
    }
    public void BuyButtonClicked()
    {
        soundManager.PlayButtonClickSound();
        // With cash 1500 and a cost of 1000, the balance becomes 500 and the bus unlocks; with
        // cash 800, only the not-enough dialog appears.
        if (cash >= cost[selectedBusNum - 1])
        {
            cash = cash - cost[selectedBusNum - 1];
            PlayerPrefs.SetInt(MyPlayerPrefs.XPs, cash);
            XPText.text = cash.ToString();
            busLockedDialog.SetActive(false);
            selectButton.SetActive(true);
            // Once this flag is persisted, CheckForUnlock treats the bus as owned in later
            // sessions.
            PlayerPrefs.SetInt("Bus" + selectedBusNum, 1);
            MyGameConstants.busNo = selectedBusNum;
        }
        else
        {
            notEnoughCashDialog.SetActive(true);
        }
    }

    public void OkNotEnoughCashDialogue()
    {
        soundManager.PlayButtonClickSound();
        notEnoughCashDialog.SetActive(false);
    }
    public void LeftNavButtonClicked()
    {
        soundManager.PlayBusTransactionSound();
        // Hides the current bus model and then shows the next one, so the children of buses must
        // be ordered by bus number.
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(false);
        selectedBusNum = selectedBusNum - 1;
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);
        // The arrows are hidden by disabling only their Image. The left arrow hides at bus 1, and
        // the right arrow reappears when stepping back from 4 to 3.
        if (selectedBusNum == 1)
        {
            leftButton.GetComponent<Image>().enabled = false;
        }
        if (selectedBusNum == 3)
        {
            rightButton.GetComponent<Image>().enabled = true;
        }
        // Updates the dialog, the select button and busNo for the newly shown bus.
        CheckForUnlock();
    }
    public void RightNavButtonClicked()
    {
        soundManager.PlayBusTransactionSound();
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(false);
        selectedBusNum = selectedBusNum + 1;
        buses.transform.GetChild(selectedBusNum - 1).gameObject.SetActive(true);
        // Mirrors the left button: the right arrow hides at bus 4, and the left arrow reappears
        // when moving from 1 to 2.
        if (selectedBusNum == 4)
        {
            rightButton.GetComponent<Image>().enabled = false;
        }
        if (selectedBusNum == 2)
        {
            leftButton.GetComponent<Image>().enabled = true;
        }
        CheckForUnlock();
    }

    public void WatchVideoButtonClicked()
    {
        // Set before the video starts so that the completion handler knows this video is an XP
        // reward.
        MyGameConstants.xpProvided = true;
        soundManager.PlayButtonClickSound();
        ConsoliGSSUtills.showRewardedVideo();
    }
    public void OnWatchVideoAdComplete()
    {
        if (MyGameConstants.xpProvided)
        {
            // The flag is cleared before paying, so one request credits 200 XP once.
            MyGameConstants.xpProvided = false;
            // Adds 200 to the stored balance and then reloads cash from it; for example, 1,300
            // becomes 1,500.
            PlayerPrefs.SetInt(MyPlayerPrefs.XPs, PlayerPrefs.GetInt(MyPlayerPrefs.XPs, 0) + 200);
            cash = PlayerPrefs.GetInt(MyPlayerPrefs.XPs, 0);
            XPText.text = cash.ToString("n0");
        }
        else
        {
            // The video was for the locked level chosen in WatchVideoToUnlockLevel. The level is
            // marked as a watch-video level and goes straight to bus selection without the level
            // check in LevelButtonClicked.
            MyGameConstants.isWatchVideoLevel = true;
            soundManager.PlayButtonClickSound();
            busSelectionBGCanvas.SetActive(true);
            busSelectionUI.SetActive(true);
            buses.SetActive(true);
            levelSelection.SetActive(false);
        }
    }

    public void InAppsButtonClicked(string postfix)
    {
        soundManager.PlayButtonClickSound();
        string id = prefix + postfix;
        Debug.Log("Going to Purchase " + id);
        // Passes this object as the IGSSInAppPurchases callback that receives PurchaseSuccessful
        // or PurchaseFailed.
        GSSInAppPurchases.PurchaseItem(id, this); 
    }

    public void PurchaseSuccessful(string id)
    {
        // Ids are compared by exact string; any other id changes nothing.
        if (id.Equals(removeAds))
        {
            ConsoliGSSUtills.removeAds();
            removeAdsButton.SetActive(false);
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Remove Ads Purchased");
            Debug.Log("Remove Ads Purchased");
        }
        else if (id.Equals(unlockAllBuses))
        {
            busLockedDialog.SetActive(false);
            selectButton.SetActive(true);
            // Sets the Bus1 to Bus4 flags (i runs from 1 to 4); the dialog and select button above
            // are updated directly for the bus on show.
            for (int i = 1; i < 5; i++)
            {
                PlayerPrefs.SetInt("Bus" + i, 1);
            }
            unlockAllButton.SetActive(false);
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Store => Unlock All Buses Purchased");
            Debug.Log("Unlock All Buses Purchased");
        }
    }

    public void PurchaseFailed(string id)
    {

    }
    public void rateUSButton()
    {
        RateusDialoge.SetActive(true);
    }
    public void SettingClicked()
    {
        soundManager.PlayButtonClickSound();
        Setting.SetActive(true);
    }

    public void SettingClickedOff()
    {
        soundManager.PlayButtonClickSound();
        Setting.SetActive(false);
    }

    public void AboutUsOff()
    {
        soundManager.PlayButtonClickSound();
        aboutus.SetActive(false);
    }


    public void AboutUsClicked()
    {
        soundManager.PlayButtonClickSound();
        aboutus.SetActive(true);
    }

    public void RateUsOff()
    {
        soundManager.PlayButtonClickSound();
        RateusDialoge.SetActive(false);
    }
}
