/*
 * Builds the AR scene in code: a Vuforia camera and helpers, lights and a canvas, then four image
 * targets whose handlers get models, screen UI, products and video screens, followed by the button
 * manager, colour scripts, refresh, text and carousel objects. Most wiring is done through
 * reflection on public field names, so a field renamed on a handler or script makes GetField
 * return null and the SetValue call on it throws when this runs. Order matters: each handler's
 * Flip_Animtion is set before HandlerUi reads it, and the plane's products must exist before
 * CopyProducts shares them. The plane's hierarchy is laid out so the names and child indices
 * TrackablePlane checks on tracking loss line up.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Vuforia;
using static Build;

/// <summary>
/// The AR Scene: four image targets (a car, a plane, the Nanene and the battery), each with its
/// handler, model, products and avatar screen; the screen UI; the configurator, colour, flip,
/// wheel, text and icon-carousel scripts; and the Vuforia helpers.
/// </summary>
public static partial class Scenes
{
    // Screen positions: the wheel at the bottom right, the refresh button at the top left.
    public static readonly Vector2 WheelAt = new Vector2(900, 300), RefreshAt = new Vector2(100, 1800);

    static void ARScene()
    {
        // Tagged MainCamera so Unity's Camera.main returns it; the Extended Tracking option below
        // points at this same object.
        GameObject camera = Obj("ARCamera", null, true, typeof(Camera), typeof(VuforiaBehaviour));
        camera.tag = "MainCamera";
        Add<CloudRecoScanLine>(Obj("ScanLine", camera, true, typeof(MeshRenderer)));
        Obj("CloudRecognition", null, true, typeof(CloudRecoBehaviour));
        Add<FrameRateSettings>(Obj("FrameRateSettings"));
        // Only Extended Tracking names a target object and starts enabled; Autofocus keeps the
        // Option defaults.
        OptionsConfig options = Add<OptionsConfig>(Obj("OptionsConfig"));
        options.options = new[]
        {
            new OptionsConfig.Option { name = "Extended Tracking", enabled = true, m_Object = camera },
            new OptionsConfig.Option { name = "Autofocus" },
        };
        // The main light and the inactive object lights are shared by the car handler, the plane
        // handler, ButtonManager and Refresh, so all of them act on the same two objects.
        Light mainLight = Add<Light>(Obj("MainLight"));
        GameObject objectLights = Obj("ObjectLights", null, false, typeof(Light));
        GameObject canvas = Ui("ARCanvas", null, true, typeof(Canvas));
        Home(canvas);

        // One glass material goes to all four colour scripts, and the carbon texture is shared by
        // the orange script and Refresh.
        Material glass = new Material("Glass") { color = new Color(0.8f, 0.9f, 1f, 0.3f) };
        Texture2D carbon = new Texture2D(1, 1) { name = "Carbon" };

        // The car: DefaultTrackableEventHandler.
        GameObject carTarget = Target("CarTarget", "Car");
        DefaultTrackableEventHandler car = Add<DefaultTrackableEventHandler>(carTarget);
        car.model = Obj("CarModel", carTarget, true, typeof(Animator), typeof(BoxCollider));
        // Flip_Animtion is assigned inside this call so HandlerUi, which reads that field for
        // Flip_90, finds it already set; the plane keeps the same order.
        Flips(car.Flip_Animtion = car.model.GetComponent<Animator>());
        car.gameObjLayer_1 = Obj("Car_Body", car.model);
        car.gameObjLayer_2 = Obj("Car_Interior", car.gameObjLayer_1);
        car.gameObjLayer_3 = Obj("Car_Engine", car.gameObjLayer_1);
        car.gameObjLayer_4 = Obj("Car_Wheels", car.gameObjLayer_1);
        // The sensor layer starts inactive.
        car.subLayer_1 = Obj("Car_Sensor", car.model, false);
        Obj("CarShell", car.gameObjLayer_1, true, typeof(MeshRenderer)).GetComponent<Renderer>().sharedMaterial = Mat("CarPaint", Color.white);
        HandlerUi(car, "Car", carTarget, canvas, mainLight, objectLights);

        // The plane: TrackablePlane, configured by ButtonManager and the colour scripts.
        GameObject planeTarget = Target("PlaneTarget", "Plane");
        TrackablePlane plane = Add<TrackablePlane>(planeTarget);
        plane.model = Obj("PlaneModel", planeTarget, true, typeof(Animator), typeof(BoxCollider));
        Flips(plane.Flip_Animtion = plane.model.GetComponent<Animator>());
        // Body_Plane, Interior_Seats, Engine and Wheels_Plane are the exact names TrackablePlane
        // checks before toggling children by index on tracking loss.
        GameObject body = plane.gameObjLayer_1 = Obj("Body_Plane", plane.model);
        body.tag = "planeBody";
        Part("Fuselage", body, "planeBody", Mat("Paint", Color.white, "PaintTex"), Mat("Stripe", new Color(0, 0, 1)));
        Part("Window", body, "planeBody", Mat("WindowGlass", new Color(0.5f, 0.7f, 1f)));
        Part("Plane", body, "planeBody", Mat("Wing", new Color(0.8f, 0.8f, 0.8f), "WingTex"));
        // With Fuselage, Window and Plane at children 0 to 2 and panels 3 to 13 here, Door_L and
        // Door_R become children 14 and 15, the two TrackablePlane switches back on, as long as
        // children keep creation order.
        Filler("Panel_", 3, 14, body);
        Obj("Door_L", body);
        Obj("Door_R", body);
        GameObject seats = plane.gameObjLayer_2 = Obj("Interior_Seats", body);
        seats.tag = "Interior";
        Part("Seats", seats, "Interior", Mat("Leather", new Color(0.4f, 0.2f, 0.1f), "LeatherTex"));
        // Seat_1 to Seat_26 follow Seats at 0, which puts the inactive GraphenePlanes at child 27,
        // the one TrackablePlane hides again on loss.
        Filler("Seat_", 1, 27, seats);
        Obj("GraphenePlanes", seats, false);
        GameObject engine = plane.gameObjLayer_3 = Obj("Engine", body);
        engine.tag = "Engine";
        Part("Battery", engine, "Engine", Mat("BatteryCase", new Color(0.2f, 0.2f, 0.2f), "BatteryTex"));
        // EngineCover is child 1 of Engine, the child TrackablePlane reactivates.
        Obj("EngineCover", engine);
        GameObject wheels = plane.gameObjLayer_4 = Obj("Wheels_Plane", body);
        wheels.tag = "planeWheel";
        Part("FrontWheel", wheels, "planeWheel", Mat("Rim", new Color(0.6f, 0.6f, 0.6f), "RimTex"));
        // Tires carries its own tag rather than the layer's planeWheel tag.
        Part("Tires", wheels, "Tires", Mat("Rubber", new Color(0.1f, 0.1f, 0.1f), "RubberTex"));
        // The two covers become children 2 and 3 of Wheels_Plane, after FrontWheel and Tires,
        // matching the indices TrackablePlane reactivates.
        Obj("WheelCover_L", wheels);
        Obj("WheelCover_R", wheels);
        Part("Runner", plane.model, "Consumer", Mat("RunnerPaint", new Color(1, 0, 0), "RunnerTex"));
        Part("Neon", plane.model, "Neon", Mat("NeonLight", new Color(0, 1, 1)));
        GameObject sensors = Obj("Sensors", plane.model, false);
        HandlerUi(plane, "Plane", planeTarget, canvas, mainLight, objectLights);
        // ButtonsToShow is assigned here because HandlerUi does not set it.
        plane.ButtonsToShow = Ui("Plane_Buttons", canvas);

        ButtonManager manager = Add<ButtonManager>(Obj("ButtonManager"));
        manager.gameObjLayer_1 = body;
        manager.gameObjLayer_2 = seats;
        manager.gameObjLayer_3 = engine;
        manager.gameObjLayer_4 = wheels;
        manager.gameObjLayer_5 = Obj("Horn", null, true, typeof(AudioSource));
        manager.gameObjLayer_5.GetComponent<AudioSource>().clip = new AudioClip { name = "Horn", length = 1.5f };
        manager.gameObjLayer_5.SetActive(false);
        manager.subLayer_1 = sensors;
        manager.m_Main_Lights = mainLight;
        manager.m_Object_Lights = objectLights;
        // Copies the nine product references, so ButtonManager toggles the same objects
        // TrackablePlane resets; it must follow HandlerUi, which creates them.
        CopyProducts(plane, manager);
        // Each name becomes a button wired to the ButtonManager method of that name, with the
        // first letter raised, so showRunner gives ShowRunnerButton.
        foreach (string method in new[] { "TurnObjectsOff", "ShowBody", "ShowOnboardSensor", "ShowInteriorMaterial", "ShowSeatFabricesLeather",
            "ShowSeatPlanes", "ShowBattery", "ShowEngine", "ShowWheels", "showRunner", "turnLightsOn", "turnLightsOff", "playHorn" })
            Btn(char.ToUpper(method[0]) + method.Substring(1) + "Button", plane.ButtonsToShow, (manager, method));

        GameObject colours = Obj("ColourManager");
        changeToGreen green = Add<changeToGreen>(colours);
        green.m_GlassMaterial = glass;
        changeToOrange orange = Add<changeToOrange>(colours);
        orange.m_GlassMaterial = glass;
        orange.m_MainTexture = carbon;
        changeToYellow yellow = Add<changeToYellow>(colours);
        yellow.m_GlassMaterial = glass;
        yellow.m_NewMaterial = Mat("Yellow", new Color(1, 0.92f, 0.016f));
        yellow.m_MainTexture = new Texture2D(1, 1) { name = "YellowPaint" };
        ChangeToMixColourOrangeGreen mix = Add<ChangeToMixColourOrangeGreen>(colours);
        mix.m_GlassMaterial = glass;
        mix.m_NewMaterial = Mat("OrangeGreen", new Color(0.6f, 0.7f, 0));
        mix.m_MainTexture = new Texture2D(1, 1) { name = "OrangeGreenTex" };
        // Each colour script gets two buttons, for example GreenButton calling ChangeColor and
        // RevertGreenButton calling RevertColorBack.
        foreach (var (name, script) in new (string, MonoBehaviour)[] { ("Green", green), ("Orange", orange), ("Yellow", yellow), ("Mix", mix) })
        {
            Btn(name + "Button", plane.ButtonsToShow, (script, "ChangeColor"));
            Btn("Revert" + name + "Button", plane.ButtonsToShow, (script, "RevertColorBack"));
        }

        // Refresh holds the plane's layers, lights and products, and both the plane's and the
        // car's refresh buttons call its Reset, so the car's button also acts on the plane's
        // parts.
        Refresh refresh = Add<Refresh>(Obj("Refresh"));
        refresh.gameObjLayer_1 = body;
        refresh.gameObjLayer_2 = seats;
        refresh.gameObjLayer_3 = engine;
        refresh.gameObjLayer_4 = wheels;
        refresh.subLayer_1 = sensors;
        refresh.m_Main_Lights = mainLight;
        refresh.m_Object_Lights = objectLights;
        refresh.m_MainTexture = carbon;
        CopyProducts(plane, refresh);
        Wire(plane.RefreshButton, (refresh, "Reset"));
        Wire(car.RefreshButton, (refresh, "Reset"));

        // The Nanene and the battery.
        GameObject naneneTarget = Target("NaneneTarget", "Nanene");
        TrackNanene nanene = Add<TrackNanene>(naneneTarget);
        nanene.model = Obj("NaneneModel", naneneTarget, true, typeof(BoxCollider));
        Obj("NaneneBody", nanene.model, true, typeof(MeshRenderer)).GetComponent<Renderer>().sharedMaterial = Mat("NanenePaint", Color.white);
        Products(nanene, "Nanene", naneneTarget);
        nanene.videoPlayer = Tv(nanene.image = Screen("Nanene", naneneTarget));

        GameObject batteryTarget = Target("BatteryTarget", "Battery");
        Track_Battery battery = Add<Track_Battery>(batteryTarget);
        battery.model = Obj("BatteryModel", batteryTarget, true, typeof(Animator), typeof(BoxCollider));
        Flips(battery.Flip_Animtion = battery.model.GetComponent<Animator>());
        Obj("BatteryCells", battery.model, true, typeof(MeshRenderer)).GetComponent<Renderer>().sharedMaterial = Mat("CellPaint", Color.white);
        Products(battery, "Battery", batteryTarget);
        battery.videoPlayer = Tv(battery.image = Screen("Battery", batteryTarget));

        // Wheel spin, info texts, spinners.
        Spin_Wheels spin = Add<Spin_Wheels>(Obj("WheelSpinner", null, true, typeof(Animator)));
        spin.m_Animator = spin.GetComponent<Animator>();
        spin.m_Animator.AddState("Spin", "Spin", "2", 2f);
        spin.m_Animator.AddState("Spin_Idle", "Idle", "0", 0f);
        spin.m_Particle_Burn = Obj("BurnParticles", null, false);
        Btn("SpinWheelsButton", canvas, (spin, "SpinWheels"));

        ShowTexts texts = Add<ShowTexts>(Obj("ShowTexts"));
        foreach (string topic in new[] { "Wheel", "OnBoard", "BodWork", "Battery", "CarSet", "Interior" })
        {
            // Each topic fills the ShowTexts field infoText_ plus the topic and wires a button to
            // Show_Text_ plus the topic, so Wheel gives infoText_Wheel and Show_Text_Wheel; all
            // six names must exist on ShowTexts.
            typeof(ShowTexts).GetField("infoText_" + topic).SetValue(texts, Txt("InfoText_" + topic, canvas, topic, false).gameObject);
            Btn("Text" + topic + "Button", canvas, (texts, "Show_Text_" + topic));
        }
        Add<Spin>(Obj("SpinningLogo"));
        Add<spinUI>(Obj("SpinUI")).UIObjct = Obj("SpinUIObject");

        // The icon carousels: forward, backward and a second forward script share the car's lists.
        GameObject carousel = Ui("Carousel", canvas);
        // Icons start off to the left at x -300, -340 and so on, unrotated; slots run right in
        // 40-unit steps, each turned 15 degrees more around z, so slot 16 sits at x 600 turned
        // 225.
        GameObject[] icons = Row("Icon_", 9, carousel, i => new Vector3(-300 - 40 * i, 500, 0), 0);
        GameObject[] slots = Row("Slot_", 16, carousel, i => new Vector3(40 * i, 40, 0), 15);
        // The three car carousel scripts share the same icon and slot objects; limits go to
        // m_Total_Icons, m_Start_Point and m_Num_Location in order, so this one gets 8, 0 and 15,
        // the second forward script starts at 2, and the reversed script keeps its own values.
        Carousel(Add<CollisionScript>(Obj("CarouselForward")), icons, slots, 8, 0, 15);
        Carousel(Add<CollisiomReversedScript>(Obj("CarouselBack")), icons, slots);
        Carousel(Add<Collision_Plane1>(Obj("CarouselForward2")), icons, slots, 8, 2, 15);
        GameObject[] planeIcons = Row("PlaneIcon_", 6, carousel, i => new Vector3(-300 - 40 * i, 700, 0), 0);
        GameObject[] planeSlots = Row("PlaneSlot_", 16, carousel, i => new Vector3(40 * i, 900, 0), 10);
        // Six plane icons are built and 16 slots turned 10 degrees apiece, with limits 5, 4 and
        // 15.
        Carousel(Add<Collision_Plane>(Obj("PlaneCarousel")), planeIcons, planeSlots, 5, 4, 15);
        GameObject pinned = Obj("CarouselPin");
        pinned.transform.position = new Vector3(500, 100, 5);
        // The pin is given itself as colObject.
        Add<ResetCollision>(pinned).colObject = pinned;
        Add<restIconRotation>(Obj("IconRotationKeeper")).iconObject = icons[0];
        Add<NagateIcons>(Obj("IconNegator")).iconObject = icons[1];
    }

    /// <summary>
    /// The screen UI (wheel, refresh and flip buttons with their Flip_90), products, lights and
    /// avatar screen of a handler that has them: the car's and the plane's.
    /// </summary>
    static void HandlerUi(MonoBehaviour handler, string prefix, GameObject target, GameObject canvas, Light light, GameObject objectLights)
    {
        // Set writes a public field by name on whatever handler type is passed, so the car and
        // plane handlers both need fields with these exact names.
        void Set(string field, object value) => handler.GetType().GetField(field).SetValue(handler, value);
        GameObject uiWheel = Ui(prefix + "_UIWheel", canvas);
        Set("UIWheel", uiWheel);
        // The wheel is a child of UIWheel, so switching UIWheel off hides it too; with the 900,
        // 300 position and 100 by 100 size passed to At, TrackablePlane sends a touch to the model
        // when x is below 600 or y above 600.
        Set("Wheel", At(Ui(prefix + "_Wheel", uiWheel, true, typeof(Image)), WheelAt.x, WheelAt.y, 100, 100));
        // With 100, 1800 and a 100 by 100 size, TrackablePlane ignores a touch starting with x
        // below 200 and y above 1640.
        Set("RefreshButton", At(Btn(prefix + "_Refresh", canvas), RefreshAt.x, RefreshAt.y, 100, 100));
        Flip_90 flip = Add<Flip_90>(Obj(prefix + "Flip"));
        // Reads the animator the caller already stored; each flip button is kept both on Flip_90
        // and on the handler.
        flip.m_Animator = (Animator)handler.GetType().GetField("Flip_Animtion").GetValue(handler);
        Set("FlipButton_Up", flip.button_Up = Btn(prefix + "_FlipUp", canvas, (flip, "MoveObjectUp")));
        Set("FlipButton_Down", flip.button_Down = Btn(prefix + "_FlipDown", canvas, (flip, "MoveObjectDown")));
        Products(handler, prefix, target);
        Set("m_Main_Lights", light);
        Set("m_Object_Lights", objectLights);
        // The handler's image and videoPlayer come from the same screen, so showing image shows
        // the surface the avatar plays on.
        GameObject screen = Screen(prefix, target);
        Set("image", screen);
        Set("videoPlayer", Tv(screen));
    }

    /// <summary>An image target: the Vuforia trackable that its handler registers with.</summary>
    static GameObject Target(string name, string trackable)
    {
        GameObject target = Obj(name, null, true, typeof(ImageTargetBehaviour));
        target.GetComponent<ImageTargetBehaviour>().TrackableName = trackable;
        return target;
    }

    static void Flips(Animator animator)
    {
        // The name Flip_Down matches the trigger TrackablePlane fires by hash on loss.
        animator.AddState("Flip_Up", "Up", "1", 1f);
        animator.AddState("Flip_Down", "Down", "0", 1f);
    }

    /// <summary>
    /// A texture name adds a 1 by 1 Texture2D of that name as main texture; null leaves none.
    /// </summary>
    static Material Mat(string name, Color color, string texture = null) =>
        new Material(name) { color = color, mainTexture = texture == null ? null : new Texture2D(1, 1) { name = texture } };

    /// <summary>A model part that registers its materials with createObjectList.</summary>
    static void Part(string name, GameObject parent, string tag, params Material[] materials)
    {
        // Each part gets a createObjectList component beside its renderer, and its sharedMaterials
        // take the given materials in order.
        GameObject part = Obj(name, parent, true, typeof(MeshRenderer), typeof(createObjectList));
        part.tag = tag;
        part.GetComponent<Renderer>().sharedMaterials = materials;
    }

    static void Filler(string prefix, int from, int to, GameObject parent)
    {
        // from is inclusive and to exclusive, so Filler("Seat_", 1, 27) makes Seat_1 to Seat_26.
        for (int i = from; i < to; i++) Obj(prefix + i, parent);
    }

    /// <summary>The product variants on a world-space canvas under the target.</summary>
    static void Products(MonoBehaviour handler, string prefix, GameObject target)
    {
        GameObject canvas = Ui(prefix + "Products", target, true, typeof(Canvas));
        handler.GetType().GetField("product_Canvas").SetValue(handler, canvas);
        // Sets the nine fields product_1_A to product_3_C, each to a new Image under one product
        // canvas per handler.
        for (int n = 1; n <= 3; n++)
            foreach (string v in new[] { "A", "B", "C" })
                handler.GetType().GetField("product_" + n + "_" + v).SetValue(handler, Ui(prefix + "Product_" + n + "_" + v, canvas, true, typeof(Image)));
    }

    static void CopyProducts(MonoBehaviour from, MonoBehaviour to)
    {
        // References are copied, not the objects, so both scripts act on the same nine
        // GameObjects.
        for (int n = 1; n <= 3; n++)
            foreach (string v in new[] { "A", "B", "C" })
                to.GetType().GetField("product_" + n + "_" + v).SetValue(to, from.GetType().GetField("product_" + n + "_" + v).GetValue(from));
    }

    /// <summary>The avatar screen, switched off until found.</summary>
    static GameObject Screen(string prefix, GameObject target) => Ui(prefix + "TV", target, false, typeof(RawImage));

    /// <summary>The screen's video player with the stream_Avatar that plays on it.</summary>
    static VideoPlayer Tv(GameObject screen)
    {
        // stream_Avatar sits on the player object, where TrackablePlane looks it up to call
        // replay.
        GameObject player = Obj(screen.name + "Player", screen, true, typeof(VideoPlayer), typeof(stream_Avatar));
        stream_Avatar avatar = player.GetComponent<stream_Avatar>();
        avatar.avatar = avatar.can = screen;
        avatar.image = screen.GetComponent<RawImage>();
        avatar.videoToPlay = new VideoClip { name = screen.name + "Avatar", length = 5 };
        // playOnAwake is off, so the clip does not start when the object wakes and waits for
        // replay on tracking found.
        player.GetComponent<VideoPlayer>().playOnAwake = false;
        return player.GetComponent<VideoPlayer>();
    }

    static GameObject[] Row(string prefix, int count, GameObject parent, Func<int, Vector3> at, float turn)
    {
        var row = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            row[i] = Ui(prefix + (i + 1), parent, true, typeof(Image));
            row[i].transform.position = at(i);
            // Rotation grows with index: turn times index degrees around z.
            row[i].transform.localRotation = Quaternion.Euler(0, 0, turn * i);
        }
        return row;
    }

    /// <summary>Fills a collision script's icon_N and newLocation_N fields and its limits.</summary>
    static void Carousel(MonoBehaviour script, GameObject[] icons, GameObject[] slots, params int[] totalStartLocations)
    {
        Type type = script.GetType();
        // Fills icon_1, icon_2 and so on until the type has no next field, so icons must be at
        // least as long as that field count.
        for (int i = 0; type.GetField("icon_" + (i + 1)) != null; i++) type.GetField("icon_" + (i + 1)).SetValue(script, icons[i]);
        // Each slot needs a newLocation_ field with its number on the script's type.
        for (int i = 0; i < slots.Length; i++) type.GetField("newLocation_" + (i + 1)).SetValue(script, slots[i]);
        string[] limits = { "m_Total_Icons", "m_Start_Point", "m_Num_Location" };
        // Only as many limits as were passed are set, in the order of the names above.
        for (int i = 0; i < totalStartLocations.Length; i++) type.GetField(limits[i]).SetValue(script, totalStartLocations[i]);
    }
}
