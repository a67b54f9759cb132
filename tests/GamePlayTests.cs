/*
 * Plays levels through the program's text commands, starting each test from the main menu that the
 * GameTest base constructor reaches with cleared prefs. Each test then checks object visibility,
 * printed lines, prefs and time scale. ParkAtStop and CompleteLevel chain the commands for pickup
 * and drop-off. StartLevel from the base class picks a level, waits through loading and the
 * opening cameras, and closes the objective dialog. Tests that need saved progress set prefs and
 * call Program.Start again so the menu reads them.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
    /// <summary>
    /// Parking fills over about two seconds: the early-leave test finds it near half after 1 s and
    /// the soldiers still idle at 1.5 s, so 2.1 s finishes it with a margin.
    /// </summary>
    static void ParkAtStop() => Run("enter Stop BusBase", "wait 2.1");

    static void CompleteLevel()
    {
        ParkAtStop();
        // Both soldiers check in first. The OK click closes the objective dialog that the last
        // check-in opens with time scale 0, and 3.2 s then covers the drop-off before the complete
        // dialog is checked.
        Run("enter CheckIn Soldier1", "enter CheckIn Soldier2", "click UI OkButtonClicked", "enter DropStop BusBase", "wait 3.2");
    }

    [Fact]
    public void LevelStartsWithItsSpawnBusCamerasMusicObjectiveAndTimer()
    {
        // Level 2 is unlocked and Bus3 owned before the restart, so both can be chosen without
        // buying.
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 2);
        PlayerPrefs.SetInt("Bus3", 1);
        Program.Start();
        // Two right arrows move from bus 1 to bus 3, and 4.1 s passes the four-second loading
        // screen.
        Run("click Menu PlayButtonClicked", "click Menu LevelButtonClicked 2", "click Menu RightNavButtonClicked", "click Menu RightNavButtonClicked",
            "click Menu SelectButtonClicked", "wait 4.1");
        Assert.True(Shown("Level2"));
        Assert.False(Get("Level1").activeSelf);
        // The chosen bus shows Bus3Mesh and stands at level 2's Spawn2 as Bus34, while the Bus12
        // object used by level 1 tests stays hidden.
        Assert.False(Get("Bus12").activeSelf);
        Assert.True(Shown("Bus3Mesh"));
        Assert.Equal(Get("Spawn2").transform.position, Get("Bus34").transform.position);
        Assert.Contains("[Vehicles] drives Bus34", Printed());
        // Either music source may be the one playing, so both are accepted.
        Assert.True(Get("GP1").GetComponent<AudioSource>().isPlaying || Get("GP2").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("Commando's are waiting, let's transport them.", Get("objText").GetComponent<Text>().text);
        // The timer starts at 300 s, shown as minutes : seconds.
        Assert.Equal("5 : 00", Get("timeText").GetComponent<Text>().text);
        Assert.False(Shown("controls"));
        // About three seconds of opening camera pass before the objective dialog holds play at
        // time scale 0.0001; OK returns it to 1 and shows the controls.
        Run("wait 3.1");
        Assert.False(Shown("StartCam34"));
        Assert.True(Shown("MainCamera"));
        Assert.True(Shown("objDialog"));
        Assert.Equal(0.0001f, Time.timeScale);
        Run("click UI OkButtonClicked");
        Assert.True(Shown("controls"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TimerTurnsRedForTheLastTenSecondsAndFailsTheLevelAtZero()
    {
        StartLevel();
        Text time = Get("timeText").GetComponent<Text>();
        // 300 − 290 leaves 10 s, still white; one more second reads 0 : 09 in red, so red starts
        // once the count drops below 10.
        Run("wait 290");
        Assert.Equal("0 : 10", time.text);
        Assert.Equal(Color.white, time.color);
        Run("wait 1");
        Assert.Equal("0 : 09", time.text);
        Assert.Equal(Color.red, time.color);
        Assert.False(Shown("levelFailDialog"));
        // Clears the output so the Single check below sees only what the fail prints.
        Printed();
        // 9 − 11 would be negative; the display stops at 0 : 00 instead.
        Run("wait 11");
        Assert.Equal("0 : 00", time.text);
        Assert.True(Shown("levelFailDialog"));
        Assert.True(Get("Bus12").GetComponent<Rigidbody>().isKinematic);
        // The interstitial must appear exactly once, not on every frame after time runs out.
        Assert.Single(Printed().Split('\n'), line => line == "[ads] interstitial 2");
    }

    [Fact]
    public void ParkingAtThePickupStopMakesTheSoldiersWalk()
    {
        StartLevel();
        ParkAtStop();
        Assert.False(Shown("parkingImage"));
        Assert.False(Get("Stop").GetComponent<MeshRenderer>().enabled);
        Assert.False(Shown("Arrow"));
        Assert.True(Get("Bus12").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Get("Soldier1").GetComponent<Animator>().GetBool("Walk"));
        Assert.True(Get("Soldier2").GetComponent<Animator>().GetBool("Walk"));
        Assert.True(Shown("bus1Camera"));
        Assert.False(Shown("MainCamera"));
    }

    [Fact]
    public void LeavingTheStopEarlyEmptiesTheParkingFill()
    {
        StartLevel();
        Run("enter Stop BusBase", "wait 1");
        Image fill = Get("parkingImage").GetComponent<Image>();
        // One of the roughly two parking seconds gives about half; the range leaves room for frame
        // steps.
        Assert.InRange(fill.fillAmount, 0.4f, 0.6f);
        Run("exit Stop BusBase");
        // Leaving resets the fill to 0 rather than pausing it.
        Assert.Equal(0, fill.fillAmount);
        Assert.False(Shown("parkingImage"));
        // Re-entering starts from empty again, so at 1.5 s the soldiers still stand, and they walk
        // only after 2.1 s in total.
        Run("enter Stop BusBase", "wait 1.5");
        Assert.False(Get("Soldier1").GetComponent<Animator>().GetBool("Walk"));
        Run("wait 0.6");
        Assert.True(Get("Soldier1").GetComponent<Animator>().GetBool("Walk"));
    }

    [Fact]
    public void CheckInOfTheLastSoldierShowsTheDropOffObjective()
    {
        StartLevel();
        ParkAtStop();
        Run("enter CheckIn Soldier1");
        // After the first soldier, the drop target and passenger stay hidden; only the second
        // check-in switches them.
        Assert.False(Get("Drop").activeSelf);
        Assert.False(Shown("Passenger1"));
        Run("enter CheckIn Soldier2");
        Assert.True(Shown("Drop"));
        Assert.Equal("Drop Soilder's at their Destination", Get("objText").GetComponent<Text>().text);
        // Time scale is 0 here, unlike 0.0001 for the opening objective, while the new objective
        // is shown.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("Passenger1"));
        Assert.False(Get("CheckIn").activeSelf);
        Assert.False(Get("Bus12").GetComponent<Rigidbody>().isKinematic);
        Assert.True(Shown("MainCamera"));
        Assert.DoesNotContain(Engine.Objects, o => o.name == "Pickup" && o.transform.parent == Get("Level1").transform);
    }

    [Fact]
    public void DropOffCompletesTheLevelUnlocksTheNextAndGivesXp()
    {
        StartLevel();
        CompleteLevel();
        Assert.True(Get("Rider2").GetComponent<Animator>().GetBool("Walk"));
        Assert.True(Shown("levelCompleteDialog"));
        // Completing level 1 on fresh prefs leaves 2 levels unlocked and 500 XP.
        Assert.Equal(2, PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked));
        Assert.Equal(500, PlayerPrefs.GetInt(MyPlayerPrefs.XPs));
        Assert.Contains("[ads] interstitial 2", Printed());
    }

    [Fact]
    public void ReplayingAnOlderLevelUnlocksNothingNew()
    {
        // With 3 already unlocked, finishing level 1 keeps 3 but still awards the 500 XP.
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 3);
        Program.Start();
        StartLevel(1);
        CompleteLevel();
        Assert.Equal(3, PlayerPrefs.GetInt(MyPlayerPrefs.levelsUnlocked));
        Assert.Equal(500, PlayerPrefs.GetInt(MyPlayerPrefs.XPs));
    }

    [Fact]
    public void WaterFailsTheLevelOneSecondLater()
    {
        StartLevel();
        // The fail arrives between 0.9 and 1.1 s after the bus enters the water.
        Run("enter Water BusBase", "wait 0.9");
        Assert.False(Shown("levelFailDialog"));
        Run("wait 0.2");
        Assert.True(Shown("levelFailDialog"));
        Assert.False(Get("Bus12").GetComponent<VehicleAudio>().enabled);
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        StartLevel();
        Run("click UI PauseButtonClicked");
        Assert.True(Shown("pauseDialog"));
        // Pause uses 0.00001, a tenth of the objective dialog's 0.0001, and turns the bus audio
        // off until resume.
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.False(Get("Bus12").GetComponent<VehicleAudio>().enabled);
        Assert.Contains("[ads] interstitial 3", Printed());
        Run("click UI ResumeButtonClicked");
        Assert.False(Shown("pauseDialog"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Get("Bus12").GetComponent<VehicleAudio>().enabled);
        // Escape opens the same pause dialog as the button.
        Run("key Escape");
        Assert.True(Shown("pauseDialog"));
        // Restart reloads scene 2 after the four-second loading and closes the pause dialog.
        Run("click UI RestartButtonClicked", "wait 4.1");
        Assert.Contains("[scene] 2 GamePlay", Printed());
        Assert.False(Shown("pauseDialog"));
        // 3.1 s and OK pass the restarted level's opening before Home returns to scene 1 with
        // interstitial 1.
        Run("wait 3.1", "click UI OkButtonClicked", "click UI HomeButtonClicked", "wait 4.1");
        string printed = Printed();
        Assert.Contains("[ads] interstitial 1", printed);
        Assert.Contains("[scene] 1 MainMenu", printed);
    }

    [Fact]
    public void NextPlaysTheFollowingLevel()
    {
        StartLevel();
        CompleteLevel();
        Run("click UI NextButtonClicked", "wait 4.1");
        Assert.True(Shown("Level2"));
    }

    [Fact]
    public void NextWrapsAfterLevelFifteenAndAVideoLevelGoesHome()
    {
        // Level 15 is unlocked so it can be chosen; Next after it wraps to Level1.
        PlayerPrefs.SetInt(MyPlayerPrefs.levelsUnlocked, 15);
        Program.Start();
        StartLevel(15);
        Run("click UI NextButtonClicked", "wait 4.1");
        Assert.True(Shown("Level1"));
        // A level opened by rewarded video is reached through Home and level selection.
        Run("wait 3.1", "click UI OkButtonClicked", "click UI HomeButtonClicked", "wait 4.1", "click Menu PlayButtonClicked",
            "click Menu WatchVideoToUnlockLevel 5", "click Menu SelectButtonClicked", "wait 4.1");
        Assert.True(Shown("Level5"));
        // Drops earlier output so the scene check only sees what the last Next prints.
        Printed();
        // Next from a video-unlocked level goes back to the main menu and leaves levelNo at 5.
        Run("wait 3.1", "click UI OkButtonClicked", "click UI NextButtonClicked", "wait 4.1");
        Assert.Contains("[scene] 1 MainMenu", Printed());
        Assert.Equal(5, MyGameConstants.levelNo);
    }

    [Fact]
    public void TouchControlsDriveBrakeBoostResetAndChangeCamera()
    {
        StartLevel();
        Transform bus = Get("Bus12").transform;
        Vector3 start = bus.position;
        // One second of throttle must carry the bus more than one unit along z. Half a second of
        // left steering leaves a yaw above 180, the wrapped form of a negative angle, for example
        // −5 as 355.
        Run("click UI AcceleratorDown", "wait 1", "click UI SteerLeftDown", "wait 0.5", "click UI SteerLeftRightUp", "click UI HandBrakeDown");
        Assert.True(bus.position.z > start.z + 1);
        Assert.True(bus.localEulerAngles.y > 180);
        Assert.Contains("[Bus12] throttle 1, reverse 0, steer -1, handbrake 0", Printed());
        Run("click UI HandBrakeUp", "click UI AcceleratorUp", "click UI ReverseDown", "click UI ReverseUp");
        Assert.Contains("[Bus12] throttle 0, reverse 1, steer 0, handbrake 0", Printed());
        // The Brakes command takes a bool: true shows Brakes12 and plays PressureBrake, false
        // hides it again.
        Run("click Brakes ApplyBrakes true");
        Assert.True(Shown("Brakes12"));
        Assert.True(Get("PressureBrake").GetComponent<AudioSource>().isPlaying);
        Run("click Brakes ApplyBrakes false");
        Assert.False(Get("Brakes12").activeSelf);
        Run("click UI NOSButtonDown");
        Assert.Equal(22.5f, bus.GetComponent<VehicleController>().maxSpeed);
        Run("click UI NOSButtonUp", "click UI ResetVehicle", "click UI ChangeCamera");
        string printed = Printed();
        Assert.Contains("[Bus12] NOS off", printed);
        Assert.Contains("[Bus12] reset", printed);
        Assert.Contains("[camera] Orbit", printed);
        // Reset leaves the pitch at 0.
        Assert.Equal(0, bus.localEulerAngles.x);
    }

    [Fact]
    public void TrafficCarStopsWhileTheBusIsInItsTrigger()
    {
        StartLevel();
        Transform car = Get("TrafficCar").transform;
        Run("enter TrafficCar BusBase");
        // The position is taken after entering, so staying a second must not move the car at all,
        // and its wheel animation stops.
        Vector3 stopped = car.position;
        Run("stay TrafficCar BusBase", "wait 1");
        Assert.Equal(stopped, car.position);
        Assert.False(Get("CarWheel1").GetComponent<Animation>().isPlaying);
        // After exit, the car moves again within a second and prints that it resumed.
        Run("exit TrafficCar BusBase", "wait 1");
        Assert.NotEqual(stopped, car.position);
        Assert.Contains("[TrafficCar] resumed", Printed());
    }

    [Fact]
    public void CheckpostGateOpensForTheBusAndTerminalPropsToggle()
    {
        StartLevel();
        // A soldier in the checkpost trigger doesn't start the gate; only BusBase opens it on
        // entry and closes it on exit.
        Run("enter Checkpost Soldier1");
        Assert.False(Get("Gate").GetComponent<Animation>().isPlaying);
        Run("enter Checkpost BusBase", "exit Checkpost BusBase");
        string printed = Printed();
        Assert.Contains("[Gate] animation CheckpostAnim", printed);
        Assert.Contains("[Gate] animation ChekpostCloseAnim", printed);
        // Each entry into TerminalSheet toggles the front props: shown on the first, hidden on the
        // second.
        Run("enter TerminalSheet BusBase");
        Assert.True(Shown("FrontTerminalProps"));
        Run("enter TerminalSheet BusBase");
        Assert.False(Shown("FrontTerminalProps"));
    }

    [Fact]
    public void WeatherAppliesOneOfTheSceneWeathers()
    {
        StartLevel();
        WeatherSystem weather = Get("Weather").GetComponent<WeatherSystem>();
        // The skybox is either one weather's own or the shared RainAndSnowSky.
        Assert.Contains(weather.weathers, w => w.skybox == RenderSettings.skybox || RenderSettings.skybox.name == "RainAndSnowSky");
        // Whether the starting weather was rainy is read from the printed type, then checked
        // against the Rain object.
        bool rainy = Printed().Contains("WeatherType: 3");
        Assert.Equal(rainy, Get("Rain").activeSelf);
        bool rainOrSnow = Get("rainCamera").activeSelf || Get("snowCamera").activeSelf;
        Assert.Equal(rainOrSnow, !Get("DirectionalLightDay").activeSelf);
        WeatherSystem.Weather[] all = weather.weathers;
        // Narrowing the array to rainy entries makes changeWeather choose rain; excluding them
        // forces another weather, which must turn Rain off.
        weather.weathers = all.Where(w => w.weatherType == WeatherSystem.WeatherType.Rainy).ToArray();
        Run("click Weather changeWeather");
        Assert.True(Get("Rain").activeSelf);
        weather.weathers = all.Where(w => w.weatherType != WeatherSystem.WeatherType.Rainy).ToArray();
        Run("click Weather changeWeather");
        Assert.False(Get("Rain").activeSelf);
    }

    [Fact]
    public void SceneryScriptsAnimateRotateAndShowFrameTimes()
    {
        StartLevel();
        Run("click UI AcceleratorDown", "wait 2");
        Assert.Contains(Get("Soldier1").GetComponent<Animator>().runtimeAnimatorController.name, new[] { "Idle", "Salute" });
        Assert.True(Get("Windmill").transform.localEulerAngles.y > 0);
        Assert.NotEqual(new Vector3(), Get("Tire1").transform.localEulerAngles);
        Assert.Equal(Get("Wheel1").transform.localEulerAngles, Get("Tire1").transform.localEulerAngles);
        // Frames last 20 ms here, and 1000 / 20 gives the 50 fps shown.
        Assert.Equal("20.0 ms (50 fps)", Get("FPS").GetComponent<Text>().text);
        Assert.Equal(1, Get("WaterSplash").GetComponent<ParticleEmitter>().particleCount);
        // A splash drop was created during the two seconds and already destroyed, since its clone
        // was printed but is no longer listed.
        Assert.Contains("[SplashDrop(Clone)] created", Printed());
        Assert.DoesNotContain(Engine.Objects, o => o.name == "SplashDrop(Clone)");
    }
}
