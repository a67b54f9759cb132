// The host's part: the three scenes that the Unity editor holds, built in code with the game's
// own scripts and the stand-ins, and wired as the editor's serialized references are.
using System;
using System.Linq;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each public method here is a scene builder handed to SceneManager.Register. Engine.Load runs it
/// with its building flag set, which silences Engine.Print and makes Engine.Activate return at
/// once, so no line is printed and no Awake, OnEnable or Start runs until the build ends. Load then
/// activates the new active root objects.
/// </summary>
public static class Scenes
{
    public static void Splash()
    {
        // This must be a name registered in Program.Start, because Application.LoadLevel looks a
        // scene up by name and its First call throws when no name matches.
        Make<SplashVideo>("Splash").sceneToLoad = "MainMenu";
        // Only the splash scene builds ConsoliAds. Its Awake keeps the first instance with
        // DontDestroyOnLoad, so ConsoliGSSUtills can still reach ConsoliAds.Instance in later
        // scenes.
        ConsoliAds ads = Make<ConsoliAds>("ConsoliPrefab");
        ads.productName = "Bus Game";
        ads.rateUsURL = "https://store.example/rate";
        ads.moreFunURL = "https://store.example/more";
    }

    public static void MainMenu()
    {
        // Each gameplay scene builds its own SoundManager, since the previous one is destroyed on
        // load.
        Sounds();
        MenuHandler menu = Make<MenuHandler>("Menu");
        GameObject root = menu.gameObject;
        GameObject mainMenu = Make("mainMenu", root);
        Make("removeAdsButton", mainMenu);
        Make("unlockAllButton", mainMenu);
        GameObject levels = Make("levelSelection", root, false);
        // Both arrays are assigned here because Wire fills only fields that are still null, and it
        // matches fields by name; no object is called Locks or watchVideo. Index 0 holds level 1,
        // for example Locks[2] is Lock3.
        menu.Locks = Enumerable.Range(1, 15).Select(i => Make("Lock" + i, levels)).ToArray();
        menu.watchVideo = Enumerable.Range(1, 15).Select(i => Make("WatchVideo" + i, levels)).ToArray();
        Make("levelLockedDialog", levels, false);
        Make("busSelectionBGCanvas", root, false);
        GameObject busUI = Make("busSelectionUI", root, false);
        Make("selectButton", busUI);
        Make<Image>("leftButton", busUI).enabled = false;
        Make<Image>("rightButton", busUI);
        Make("busLockedDialog", busUI, false);
        Make<Text>("costText", busUI);
        Make("notEnoughCashDialog", busUI, false);
        GameObject buses = Make("buses", root, false);
        for (int i = 1; i <= 4; i++)
        {
            // Only the first model starts active: i == 1 gives true, while i = 2, 3 and 4 give
            // false.
            Make("BusModel" + i, buses, i == 1);
        }
        // While this object is active, Program.Frame sends it LoadSceneRequest every frame,
        // standing in for the loading animation's event.
        Make<LaunchScene>("loading", root, false);
        Make<Text>("XPText", root);
        Make("RateusDialoge", root, false);
        Make("Setting", root, false);
        Make<aboutUsScript>("aboutus", root, false);
        // There is one price per bus model, in the same order as BusModel1 to BusModel4, so the
        // first bus costs nothing.
        menu.cost = new[] { 0, 1000, 2500, 5000 };
        // Wire runs last so that every object named after a field already exists; fields set above
        // are not null and are left alone.
        Wire();
    }

    public static void GamePlay()
    {
        Sounds();
        GameObject ui = Make<UIHandler>("UI").gameObject;
        GameObject controls = Make("controls", ui);
        foreach (string button in new[] { "Accelerator", "Reverse", "SteerLeft", "SteerRight", "HandBrake", "NOS", "Reset", "Camera" })
        {
            Make<Button>(button, controls);
        }
        foreach (string shown in new[] { "timeBar", "map", "mapCamera", "standCamera", "StartCam", "StartCam34" })
        {
            Make(shown, ui);
        }
        foreach (string hidden in new[] { "objDialog", "pauseDialog", "levelFailDialog", "levelCompleteDialog", "MainCamera" })
        {
            Make(hidden, ui, false);
        }
        Make<Text>("objText", ui);
        Make<Text>("timeText", ui);
        Make<LaunchScene>("loading", ui, false);
        Make<Image>("parkingImage", ui, false);

        // The input and camera components sit on the manager's own object. VehicleManager.Start
        // drives vehicles[defaultVehicle], which is Bus12 while defaultVehicle keeps its default
        // of 0.
        VehicleManager vehicles = Make<VehicleManager>("Vehicles");
        vehicles.standardInput = vehicles.gameObject.AddComponent<VehicleStandardInput>();
        vehicles.cameraController = vehicles.gameObject.AddComponent<VehicleCameraController>();
        vehicles.vehicles = new[] { Bus(1, 2), Bus(3, 4) };
        Make<BusSelection>("BusSelection");
        Make<BusBrakes>("Brakes");

        GamePlayScript gamePlay = Make<GamePlayScript>("GamePlay");
        GameObject levels = Make("Levels", gamePlay.gameObject);
        GameObject spawns = Make("SpawnPoints", gamePlay.gameObject);
        gamePlay.spawnPos = spawns.transform;
        // All 60 passengers share these two controllers, four per level across 15 levels.
        var idle = new RuntimeAnimatorController { name = "Idle" };
        var salute = new RuntimeAnimatorController { name = "Salute" };
        for (int i = 1; i <= 15; i++)
        {
            // The spawn points sit 100 units apart along x; for example, Spawn3 is at (300, 0,
            // 50).
            Make("Spawn" + i, spawns).transform.position = new Vector3(100 * i, 0, 50);
            GameObject level = Make("Level" + i, levels, false);
            GameObject pickup = Make("Pickup", level);
            GameObject drop = Make("Drop", level, false);
            // Each level gets a pickup stop and a drop stop. Only the stop named DropStop is
            // marked as the destination stand.
            foreach (GameObject stop in new[] { Make("Stop", pickup), Make("DropStop", drop) })
            {
                stop.AddComponent<Stand>().isDestinationStand = stop.name == "DropStop";
                stop.AddComponent<MeshRenderer>();
                stop.AddComponent<BoxCollider>();
                Make("Arrow", stop);
            }
            foreach (string name in new[] { "Soldier1", "Soldier2", "Rider1", "Rider2" })
            {
                bool rider = name.StartsWith("Rider");
                // Soldiers start active under Pickup. Riders start inactive under Drop, which is
                // itself inactive, and each rider's LookAt is marked for the destination stand.
                GameObject soldier = Make(name, rider ? drop : pickup, !rider, "Passenger");
                soldier.AddComponent<BoxCollider>();
                soldier.AddComponent<Animator>();
                soldier.AddComponent<LookAt>().isDestinationStand = rider;
                RandomAnimatorSelection animators = soldier.AddComponent<RandomAnimatorSelection>();
                animators.animatorNo1 = idle;
                animators.animatorNo2 = salute;
            }
        }

        Make("PivotForSeeing");
        Make<Water_LevelFail>("Water");
        CheckpostTrigger checkpost = Make<CheckpostTrigger>("Checkpost");
        checkpost.CheckpostTriger = Make<Animation>("Gate", checkpost.gameObject).gameObject;
        Make("FrontTerminalProps", Make<TriggerSheetScript>("TerminalSheet").gameObject, false);
        SWS.splineMove car = Make<SWS.splineMove>("TrafficCar");
        car.gameObject.AddComponent<trafficcarScript>();
        // The three waypoints are named by position index plus one (Waypoint1 to Waypoint3). At
        // returns each Transform, so the Select can build the waypoint array that splineMove loops
        // over.
        car.waypoints = new[] { new Vector3(0, 0, 0), new Vector3(60, 0, 0), new Vector3(60, 0, 60) }
            .Select((position, i) => At(Make("Waypoint" + (i + 1)), position)).ToArray();
        GameObject body = Make("CarBody", car.gameObject);
        for (int i = 1; i <= 4; i++)
        {
            // Because this first Play records Spin as the default clip, a later Play() with no
            // argument plays Spin again; the print it makes is silenced during the build.
            Make<Animation>("CarWheel" + i, body).Play("Spin");
        }

        WeatherSystem weather = Make<WeatherSystem>("Weather");
        Make("Rain", weather.gameObject, false);
        // Each skybox is named after its weather type's enum name, for example SunnySky.
        weather.weathers = new[] { WeatherSystem.WeatherType.Sunny, WeatherSystem.WeatherType.Cloudy, WeatherSystem.WeatherType.Rainy }
            .Select(type => new WeatherSystem.Weather { weatherType = type, skybox = new Material { name = type + "Sky" } }).ToArray();
        RainAndSnow rainAndSnow = Make<RainAndSnow>("RainAndSnow");
        rainAndSnow.rainAndSnowSkybox = new Material { name = "RainAndSnowSky" };
        Make("DirectionalLightDay", rainAndSnow.gameObject);
        foreach (string hidden in new[] { "DirectionalLightRainandSnow", "rainCamera", "snowCamera" })
        {
            Make(hidden, rainAndSnow.gameObject, false);
        }
        Make<FPSDisplay>("FPS").gameObject.AddComponent<Text>();
        ParticleEmitter emitter = Make<ParticleEmitter>("WaterSplash");
        emitter.maxEnergy = 1;
        // The particles setter keeps only those with energy above 0, so both of these stay and
        // particleCount is 2.
        emitter.particles = new[] { new Particle { energy = 2, position = new Vector3(5, 0, 5) }, new Particle { energy = 0.5f } };
        emitter.gameObject.AddComponent<SplashScript_Legacy>().splash = Make("SplashDrop", emitter.gameObject).transform;
        Make<Rotate>("Windmill").speed = 1;
        Wire();
    }

    /// <summary>Bus12 (buses a=1, b=2) or Bus34, with the children that the scripts look for.</summary>
    static VehicleController Bus(int a, int b)
    {
        // Bus(1, 2) gives a root object named Bus12 with the tag Bus.
        GameObject bus = Make("Bus" + a + b, null, true, "Bus");
        VehicleController vehicle = bus.AddComponent<VehicleController>();
        bus.AddComponent<VehicleAudio>();
        bus.AddComponent<VehicleNitro>();
        bus.AddComponent<Rigidbody>();
        Make<BoxCollider>("BusBase", bus).gameObject.tag = "BusBase";
        Make("BusPivotLookAt", bus);
        Make<CheckInCollider>("CheckIn", bus);
        // For Bus(3, 4), this makes Passenger3, Passenger4, bus3Camera, bus4Camera, Bus3Mesh and
        // Bus4Mesh, all inactive.
        foreach (int n in new[] { a, b })
        {
            Make("Passenger" + n, bus, false);
            Make("bus" + n + "Camera", bus, false);
            Make("Bus" + n + "Mesh", bus, false);
        }
        Make("Brakes" + a + b, bus, false);
        GameObject tires = Make("Bus" + a + b + "Tires", bus);
        // Each TireRotation on Tire1 to Tire4 gets a Wheel object made directly under the bus. The
        // assignment expression yields that Transform, so the same four transforms also become
        // vehicle.wheels.
        vehicle.wheels = Enumerable.Range(1, 4).Select(i => Make<TireRotation>("Tire" + i, tires).wheel = Make("Wheel" + i, bus).transform).ToArray();
        return vehicle;
    }

    static void Sounds()
    {
        GameObject manager = Make<SoundManager>("SoundManager").gameObject;
        // There is one child per public AudioSource field of SoundManager, named after that field,
        // so Wire's name match gives each field the AudioSource on its own child.
        foreach (FieldInfo field in typeof(SoundManager).GetFields().Where(f => f.FieldType == typeof(AudioSource)))
        {
            Make<AudioSource>(field.Name, manager);
        }
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        // A null parent leaves the object at the root, which is what Engine.Load activates after
        // the build.
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The component is added after SetActive, still inside the build, so its Awake waits until
    /// Load activates the object.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null, bool active = true) where T : Component, new() =>
        Make(name, parent, active).AddComponent<T>();

    static Transform At(GameObject placed, Vector3 position)
    {
        placed.transform.position = position;
        return placed.transform;
    }

    /// <summary>What the editor's serialized references do: each empty public field of a game
    /// script gets the object named after it (case aside), or for a component type that object's
    /// component, else the script's own object's, else the scene's first.</summary>
    static void Wire()
    {
        // Only types with no namespace are wired, which leaves out UnityEngine, EVP and SWS
        // components. Engine.Objects also holds inactive objects and any kept from earlier scenes.
        foreach (MonoBehaviour script in Engine.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.GetType().Namespace == null))
        {
            // Only null fields are considered, so value-type fields such as int, float or bool are
            // never touched, and neither is anything already assigned.
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(script) == null))
            {
                // The name match ignores case. With duplicate names, such as Wheel1 on both buses,
                // the earliest created object wins, because Objects is kept in creation order.
                GameObject named = Engine.Objects.FirstOrDefault(o => string.Equals(o.name, field.Name, StringComparison.OrdinalIgnoreCase));
                // For example, a Text field named timeText gets the Text on the object timeText.
                // Array and other non-Component fields get null here. The last fallback casts to
                // object, so the null test is a plain reference check.
                object value = field.FieldType == typeof(GameObject) ? named
                    : !typeof(Component).IsAssignableFrom(field.FieldType) ? null
                    : named?.GetComponent(field.FieldType) ?? script.gameObject.GetComponent(field.FieldType)
                        ?? Engine.Objects.Select(o => o.GetComponent(field.FieldType)).FirstOrDefault(c => (object)c != null);
                // When nothing matches, the field stays null.
                if (value != null)
                {
                    field.SetValue(script, value);
                }
            }
        }
    }
}
