// The scenes, built as the engine's scene loader would: each builder makes the objects that the
// scene's scripts read and fills their fields, private ones by reflection. Clips and materials are
// blank placeholders.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Each builder creates the scene's objects while Engine.Load has building set. Only after the
    /// builder returns does Load wake the active objects, so every field set here is in place
    /// before any Awake runs.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The indexes here are the ones used by Engine.Load and Application.LoadLevel. Host.Start
        /// loads 0, which is the menu.
        /// </summary>
        public static void Register()
        {
            Engine.Register(0, Menu);
            Engine.Register(1, Garage);
            Engine.Register(2, ModeScreen);
            Engine.Register(3, TrackScreen);
            Engine.Register(4, Loading);
            Engine.Register(5, Race);
            Engine.Register(6, Tutorial);
        }

        /// <summary>
        /// The active flag is set last. Objects made inactive here are skipped by Engine.Wake when
        /// the scene loads, so their scripts get no Awake until something wakes them.
        /// </summary>
        static GameObject Make(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
        {
            var o = new GameObject(name);
            o.transform.parent = parent?.transform;
            o.transform.position = new Vector3(x, y, z);
            o.SetActive(active);
            return o;
        }

        /// <summary>
        /// Add attaches a new component and then fills the named fields on it.
        /// </summary>
        static T Add<T>(GameObject o, params (string field, object value)[] fields) where T : Component, new() => Set(o.AddComponent<T>(), fields);

        /// <summary>
        /// Fields are looked up on T, public or private. A name that T lacks makes GetField return
        /// null and SetValue throw, and a value of the wrong type makes SetValue throw as well. T
        /// is inferred from c, so Set(trafficControl, …) looks up fields on AIControl.
        /// </summary>
        static T Set<T>(T c, params (string field, object value)[] fields)
        {
            foreach (var (field, value) in fields)
                typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, value);
            return c;
        }

        static Text Label(string name, GameObject parent = null, bool active = true) => Add<Text>(Make(name, parent, active));

        static Image Bar(string name, GameObject parent = null, bool active = true) => Add<Image>(Make(name, parent, active));

        /// <summary>
        /// The ButtonTarget points at the object whose scripts handle the tap, so Host.Tap reaches
        /// both this button and that object.
        /// </summary>
        static GameObject Button(string name, GameObject parent, GameObject target)
        {
            GameObject o = Make(name, parent);
            Add<ButtonTarget>(o, ("target", target));
            return o;
        }

        /// <summary>
        /// Only the name of the clip is set.
        /// </summary>
        static AudioClip Clip(string name) => new AudioClip { name = name };

        /// <summary>
        /// Every scene builds its own UIAudio object with a click clip and a music clip.
        /// </summary>
        static void Audio() => Add<UIAudio>(Make("UIAudio"), ("btnClickSound", Clip("click")), ("bgSound", Clip("music")));

        static void Menu()
        {
            GameObject menu = Make("MainMenu");
            Add<MainMenu>(menu);
            Add<SetResolution>(menu);
            Audio();
            // One camera object holds both the FlyCam and the CameraView that is passed to the
            // AnimationController below.
            GameObject camera = Make("Camera", null, true, 0, 10, -30);
            Add<FlyCam>(camera);
            // The three waypoints are children of the route, at height 10 around a 60-unit square.
            GameObject route = Make("WaypointCam", null, true, 0, 10, 0);
            Make("Waypoint1", route, true, 0, 10, 60);
            Make("Waypoint2", route, true, 60, 10, 60);
            Make("Waypoint3", route, true, 60, 10, 0);
            Add<WaypointCam>(route);
            // These three objects, each with an Animator, are the objArr1 array of the
            // AnimationController.
            GameObject[] animated = new[] { "Snowman", "Tree", "Sleigh" }.Select(name => Make(name)).ToArray();
            foreach (GameObject o in animated) Add<Animator>(o);
            Add<AnimationController>(Make("AnimationController"), ("mCameraView", Add<CameraView>(camera)), ("objArr1", animated));
            // The area sits at (640, 400) with the tag "area color" and a 200 × 200 2D collider.
            GameObject area = Make("AreaColor", null, true, 640, 400);
            area.tag = "area color";
            Add<Collider2D>(area, ("size", new Vector2(200, 200)));
        }

        /// <summary>
        /// The garage object's ChooseCarUIManager is the target of every button in this scene.
        /// </summary>
        static void Garage()
        {
            GameObject garage = Make("Garage");
            Audio();
            // carArray and carForm match by index. Car i starts inactive and has Body i, which
            // carries the Renderer, as its child.
            GameObject[] cars = new GameObject[5], bodies = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                cars[i] = Make("Car" + i, null, false);
                bodies[i] = Make("Body" + i, cars[i]);
                Add<Renderer>(bodies[i]);
            }
            // The price label is made as a child of Lock.
            GameObject locked = Make("Lock");
            GameObject colors = Make("ColorGroup", null, false);
            foreach (string name in new[] { "Yellow", "Red", "Green" }) Button(name, colors, garage);
            GameObject upgrades = Make("UpgradeGroup", null, false);
            foreach (string name in new[] { "PlusSpeed", "PlusHandling", "PlusBraking" }) Button(name, upgrades, garage);
            // The three dialogs start inactive. Both "Ok" buttons share a name and a target, so a
            // tap on either reaches the same ChooseCarUIManager.
            GameObject buy = Make("BuyDialog", null, false), noMoney = Make("NoMoneyDialog", null, false), lockedCar = Make("LockedDialog", null, false);
            Button("Yes", buy, garage);
            Button("No", buy, garage);
            Button("Ok", noMoney, garage);
            Button("Ok", lockedCar, garage);
            // Each tab pair holds an active button first and an inactive "On" object second. The
            // three upgrade price labels sit under UpgradeGroup in speed, handling, braking order.
            Add<ChooseCarUIManager>(garage,
                ("txtPrice", Label("Price", locked)), ("dialog", buy), ("dialog_2", noMoney), ("dialog_3", lockedCar),
                ("mLock", locked), ("txtMoney", Label("Money")), ("chooseColorGroup", colors), ("upgradeGroup", upgrades),
                ("buttonChooseColor", new[] { Button("ColorTab", null, garage), Make("ColorTabOn", null, false) }),
                ("buttonChooseUpgrade", new[] { Button("UpgradeTab", null, garage), Make("UpgradeTabOn", null, false) }),
                ("viewPoint", Make("ViewPoint", null, true, 0, 0, 10).transform), ("mCamera", Make("GarageCamera", null, true, 0, 2, 0)),
                ("carForm", bodies), ("carArray", cars),
                ("proSpeedCentral", Bar("SpeedLimitBar")), ("proHandlingCentral", Bar("HandlingLimitBar")), ("proBrakingCentral", Bar("BrakingLimitBar")),
                ("proSpeed", Bar("SpeedBar")), ("proHandling", Bar("HandlingBar")), ("proBraking", Bar("BrakingBar")),
                ("txtSpeed", Label("Speed")), ("txtHandling", Label("Handling")), ("txtBraking", Label("Braking")),
                ("txtMoneyUpgrande", new[] { Label("SpeedPrice", upgrades), Label("HandlingPrice", upgrades), Label("BrakingPrice", upgrades) }),
                ("TxtMode", Label("ModeText")));
        }

        /// <summary>
        /// The five Mode objects get modename 1 to 5 and share one Description label.
        /// </summary>
        static void ModeScreen()
        {
            Text description = Label("Description");
            for (int i = 1; i <= 5; i++) Add<Mode>(Make("Mode" + i), ("modename", i), ("txtmode", description));
            Add<ChooseMost>(Make("ChooseMode"), ("txtnotify", Label("Notice")));
            Audio();
        }

        /// <summary>
        /// The two track objects differ only in their track number.
        /// </summary>
        static void TrackScreen()
        {
            Add<ChooseTrack>(Make("Track1"), ("track", 1));
            Add<ChooseTrack>(Make("Track2"), ("track", 2));
            Audio();
        }

        /// <summary>
        /// The tag "loading" is set on the object, and the percent label and the bar are made as
        /// its children.
        /// </summary>
        static void Loading()
        {
            GameObject loading = Make("Loading");
            loading.tag = "loading";
            Add<LoadingProcess>(loading, ("percent", Label("Percent", loading)), ("process", Bar("Bar", loading)));
            Audio();
        }

        /// <summary>A still prefab when speed is null, else one that drives on at that speed once run.</summary>
        static GameObject Prefab(string name, bool trigger, float? speed)
        {
            // MakePrefab runs after the components are added. It takes the whole tree out of the
            // scene list, so these objects get no Awake, Start or Update unless they are cloned.
            GameObject o = Make(name);
            o.tag = "CarAI";
            Add<Collider>(o, ("isTrigger", trigger));
            if (speed != null) Add<AIController>(o, ("speed", speed.Value));
            Engine.MakePrefab(o);
            return o;
        }

        /// <summary>
        /// The race scene creates the managers, the traffic, the streets and five cars, and links
        /// them all by fields.
        /// </summary>
        static void Race()
        {
            GameObject manager = Make("GameManager");
            Audio();
            Text clock = Label("Clock", null, false);
            // All six screens start inactive. The variable names differ from the object names:
            // failedMode4 is "FailedMode5", and timeOutMode5 is "DialogFailed".
            GameObject failed = Make("ScreenFailed", null, false), failedMode2 = Make("ScreenFailedMode2", null, false), failedMode4 = Make("FailedMode5", null, false),
                timeOut = Make("DialogFailedMode2", null, false), complete = Make("DialogCompleteMode2", null, false), timeOutMode5 = Make("DialogFailed", null, false);
            // Every button on these screens targets the game manager object, so a tap reaches
            // GameManager, UIManager and AdsMode.
            foreach (GameObject dialog in new[] { failed, timeOutMode5 }) foreach (string name in new[] { "Exit", "TryAgain" }) Button(name, dialog, manager);
            foreach (GameObject dialog in new[] { failedMode2, timeOut, complete }) foreach (string name in new[] { "ExitMode2", "TryAgainMode2" }) Button(name, dialog, manager);
            foreach (string name in new[] { "ExitMode4", "PlayAgainMode4" }) Button(name, failedMode4, manager);

            // The traffic object at z = -10 has a trigger collider and holds the AIControl.
            GameObject traffic = Make("Traffic", null, true, 0, 0, -10);
            Add<Collider>(traffic, ("isTrigger", true));
            // Traffic cars have non-trigger colliders, so a car touching one gets
            // OnCollisionEnter, while coins are triggers and give OnTriggerEnter.
            GameObject[] trafficCars = new[] { Prefab("TrafficCarA", false, 10), Prefab("TrafficCarB", false, 12), Prefab("TrafficCarC", false, 15) };
            // coinSet has seven entries: the three traffic cars at 0–2, three coins with speed 0,
            // and a still "Coin" with no AIController.
            GameObject[] coinSet = trafficCars.Concat(new[] { Prefab("CoinA", true, 0), Prefab("CoinB", true, 0), Prefab("CoinC", true, 0), Prefab("Coin", true, null) }).ToArray();
            GameObject focus = Make("Focus", null, true, 0, 1, 0);
            GameObject camera = Make("Camera", null, true, 0, 4, -4);
            Add<Rigidbody>(camera);
            Add<FollowCamera>(camera, ("target", focus.transform));
            // There are eight streets, all inactive, at z = i % 4 × 400, so Street1 and Street5
            // both sit at 400.
            GameObject[] streets = Enumerable.Range(0, 8).Select(i => Make("Street" + i, null, false, 0, 0, i % 4 * 400)).ToArray();
            // Each slide is a child of its street, placed at that street's z + 200. For example,
            // Slide7 on Street4 sits at 0 + 200 = 200.
            foreach (var (slide, street) in new[] { (1, 1), (2, 2), (3, 0), (5, 5), (6, 6), (7, 4) })
                Add<Collider>(Make("Slide" + slide, streets[street], true, 0, 0, street % 4 * 400 + 200), ("isTrigger", true));
            // Three fences at x = 9 and z = 0, 400 and 800 are tagged "Fence" and have non-trigger
            // colliders.
            GameObject[] fences = Enumerable.Range(0, 3).Select(i => Make("Fence" + i, null, true, 9, 0, i * 400)).ToArray();
            foreach (GameObject fence in fences)
            {
                fence.tag = "Fence";
                Add<Collider>(fence);
            }

            // The managers are created before the cars so each car's scripts can point at them.
            // The managers' own fields are filled after the loop, once the cars exist.
            GameManager gameManager = Add<GameManager>(manager);
            UIManager uiManager = Add<UIManager>(manager);
            AIControl trafficControl = Add<AIControl>(traffic);
            // The two failure screens get Image components so CarEnvent can hold them as Images.
            Image failedImage = Add<Image>(failed), failedMode2Image = Add<Image>(failedMode2);
            GameObject[] cars = new GameObject[5], bodies = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                cars[i] = Make("Car" + i, null, false);
                GameObject mesh = Make("Mesh" + i, cars[i]), particle = Make("Particles" + i, cars[i], false);
                bodies[i] = Make("Body" + i, mesh);
                Add<Renderer>(bodies[i]);
                // For k = 1 to 4, x is -1 for odd k and 1 for even k, and z is 1.5 for k ≤ 2 and
                // -1.5 otherwise. So Wheel0.1 is at (-1, 0, 1.5) and Wheel0.4 is at (1, 0, -1.5).
                Transform[] wheels = Enumerable.Range(1, 4).Select(k => Make($"Wheel{i}.{k}", cars[i], true, k % 2 == 0 ? 1 : -1, 0, k > 2 ? -1.5f : 1.5f).transform).ToArray();
                Add<Collider>(cars[i]);
                Add<Rigidbody>(cars[i]);
                // The wheel collider and rigidbody arrays are empty, and CarAI points at the
                // traffic object.
                ControlCar control = Add<ControlCar>(cars[i], ("car", cars[i].transform), ("cam", camera.transform), ("Meshcar", mesh.transform), ("camFocus", focus.transform),
                    ("m_wheelCollider", new WheelCollider[0]), ("m_Rigidbody", new Rigidbody[0]), ("Whell_transform", wheels), ("CarAI", traffic.transform));
                Add<CarEnvent>(cars[i], ("m_AudioFence", Clip("fence")), ("m_AudioCarAI", Clip("crash")), ("particle", particle), ("m_AudioBackground", Clip("engine")),
                    ("controlcar", control), ("ScreenFailed", failedImage), ("ScreenFailedMode2", failedMode2Image), ("FailedMode5", failedMode4),
                    ("Aicontrol", trafficControl), ("gameManager", gameManager));
                Add<NoLimitStreet>(cars[i], ("street", streets), ("Fence", fences));
            }
            // Car_Offical is given only the first car.
            Set(trafficControl, ("Car", trafficCars.Select(o => o.transform).ToArray()), ("CarAndCoin", coinSet.Select(o => o.transform).ToArray()),
                ("Car_Offical", cars[0].transform), ("m_CarGameObject", trafficCars), ("m_CoinObject", coinSet));
            // The Clock label is shared: GameManager gets it as Time and UIManager as M_Time.
            Set(gameManager, ("Car", cars), ("carForm", bodies), ("UIManager", uiManager), ("Time", clock),
                ("dialogFailedMode2", timeOut), ("dialogCompleteMode2", complete), ("dialogFailed", timeOutMode5));
            // The result labels are children of the screen that shows them: ScreenFailed,
            // DialogFailed or FailedMode5.
            Set(uiManager, ("TxtSpeed", Label("Speed")), ("txtScore", Label("Score")), ("M_Time", clock), ("AIcontrol", trafficControl), ("gameManager", gameManager),
                ("tScore", Label("tScore", failed)), ("textCountCar", Label("textCountCar", failed)), ("scoreMoney", Label("scoreMoney", failed)),
                ("countCarMoney", Label("countCarMoney", failed)), ("money", Label("money", failed)), ("textScore", Label("textScore", timeOutMode5)),
                ("tScore4", Label("tScore4", failedMode4)), ("TextScore4", Label("TextScore4", failedMode4)), ("textCountCar4", Label("textCountCar4", failedMode4)),
                ("TextCoin", Label("TextCoin", failedMode4)), ("Coin", Label("Coin", failedMode4)), ("SocreMoney4", Label("SocreMoney4", failedMode4)),
                ("countCarMoney4", Label("countCarMoney4", failedMode4)), ("money4", Label("money4", failedMode4)),
                ("btnClickSound", Clip("click")), ("bgSound", Clip("music")));
            Add<AdsMode>(manager, ("timeShowAds", 15));
        }

        static void Tutorial()
        {
            // The three hints start inactive and are passed as the touch array.
            GameObject[] hints = Enumerable.Range(1, 3).Select(i => Make("Hint" + i, null, false)).ToArray();
            Add<HowToPlay>(Make("HowToPlay"), ("touch", hints), ("Tutorial", Label("Tutorial")));
        }
    }
}
