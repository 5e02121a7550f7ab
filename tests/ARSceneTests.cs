/*
 * Drives the AR scene through a Session built on "ARSceneLoad". Run takes text commands, such as a
 * target found or lost, taps, calls of a script method, swipes, collisions, waits, frame counts
 * and switching cloud recognition on or off. Run returns the session, so calls chain, and each
 * test then checks objects through On, Obj, Get and Said. Many checks read static fields of the
 * scene's scripts: the colour-changed flags, ButtonManager.buttonTag, createObjectList's lists,
 * the carousel indices and Flip_90.m_Fliped. The helpers turn scene state into comparable values:
 * Shown gives one digit per product variant, and Mats joins a renderer's material names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The AR Scene, driven through the player: targets found and lost, touches, the configurator,
/// colours, flips, wheels, texts, the icon carousels and the Vuforia helpers.
/// </summary>
public class ARSceneTests
{
    /// <summary>
    /// The order of the digits in Shown: "100100100" means 1_A, 2_A and 3_A are on and the B and C
    /// variants off, and "010001001" means 1_B, 2_C and 3_C.
    /// </summary>
    static readonly string[] Variants = { "1_A", "1_B", "1_C", "2_A", "2_B", "2_C", "3_A", "3_B", "3_C" };
    /// <summary>
    /// Same order as createObjectList.objectList, as the registration test asserts; Originals and
    /// the index checks on textureList and materialArrayList rely on it.
    /// </summary>
    static readonly string[] Parts = { "Fuselage", "Window", "Plane", "Seats", "Battery", "FrontWheel", "Tires", "Runner", "Neon" };

    /// <summary>
    /// Each part's material names, in Parts order, as Mats writes them; Fuselage carries two
    /// materials, so its entry joins both with "+". The revert tests compare all nine at once.
    /// </summary>
    static readonly string[] Originals =
    {
        "Paint (Instance)+Stripe (Instance)", "WindowGlass (Instance)", "Wing (Instance)", "Leather (Instance)", "BatteryCase (Instance)",
        "Rim (Instance)", "Rubber (Instance)", "RunnerPaint (Instance)", "NeonLight (Instance)",
    };

    static Session AR() => new Session("ARSceneLoad");

    /// <summary>Which product variants are on, as 0s and 1s in the order 1_A .. 3_C.</summary>
    static string Shown(Session s, string prefix) => string.Concat(Variants.Select(v => s.On(prefix + "Product_" + v) ? "1" : "0"));

    static Renderer R(Session s, string part) => s.Get<Renderer>(part);
    /// <summary>
    /// For a renderer with two materials named Glass this gives "Glass+Glass", as the Nanene test
    /// expects for Fuselage.
    /// </summary>
    static string Mats(Session s, string part) => string.Join("+", R(s, part).sharedMaterials.Select(m => m.name));
    /// <summary>
    /// Degrees, read back from the local rotation, so angles are compared to three decimal places
    /// rather than exactly.
    /// </summary>
    static Vector3 Euler(Session s, string name) => s.Obj(name).transform.localEulerAngles;

    /// <summary>
    /// Passing true includes renderers under inactive children, so content hidden by deactivation
    /// is checked as well.
    /// </summary>
    static void AllRenderers(Session s, string target, bool enabled) =>
        Assert.All(s.Obj(target).GetComponentsInChildren<Renderer>(true), r => Assert.Equal(enabled, r.enabled));

    [Fact]
    public void VuforiaStartHidesEveryTargetAndSetsTheFrameRate()
    {
        // Nothing is tracked yet, so every model, button set and wheel UI must be hidden and the
        // plane target's renderers off.
        var s = AR();
        Assert.Contains("Setting frame rate to 30fps", s.Lines);
        Assert.Equal(30, Application.targetFrameRate);
        Assert.False(s.On("CarModel") || s.On("PlaneModel") || s.On("NaneneModel") || s.On("BatteryModel"));
        Assert.False(s.On("Plane_Buttons") || s.On("Car_UIWheel"));
        AllRenderers(s, "PlaneTarget", false);
    }

    [Fact]
    public void CarFoundShowsItsContentAndLostHidesResetsAndRevertsTheColour()
    {
        var s = AR().Run("track CarTarget found", "wait 1.2");
        Assert.True(s.On("CarModel") && s.On("Car_UIWheel") && s.On("Car_Wheel") && s.On("Car_Refresh") && s.On("Car_FlipUp") && s.On("CarTV"));
        Assert.False(s.On("Car_FlipDown") || s.On("Car_Sensor"));
        Assert.Equal("100100100", Shown(s, "Car"));
        Assert.True(s.Get<Canvas>("CarProducts").enabled && s.Get<Collider>("CarModel").enabled);
        AllRenderers(s, "CarTarget", true);
        Assert.Equal("CarTVAvatar", s.Get<RawImage>("CarTV").texture.name);

        // Flip, lights, body choice and green are all set before the loss, so the assertions below
        // can check that the loss undoes each of them.
        s.Run("tap Car_FlipUp", "call ButtonManager.turnLightsOn", "call ButtonManager.ShowBody", "call changeToGreen.ChangeColor", "track CarTarget lost");
        Assert.False(s.On("CarModel") || s.On("Car_UIWheel") || s.On("Car_Refresh") || s.On("Car_FlipUp") || s.On("Car_FlipDown") || s.On("CarTV"));
        // The first line said for CarModel must name Down as the next state, so the flip is undone
        // on loss.
        Assert.Contains("next Down", s.Said("show CarModel")[0]);
        Assert.Equal(1f, s.Get<Light>("MainLight").intensity);
        Assert.False(s.On("ObjectLights") || s.Get<Canvas>("CarProducts").enabled || s.Get<Collider>("CarModel").enabled);
        Assert.Equal("100100100", Shown(s, "Car"));
        Assert.False(changeToGreen.greenColourChanged);
        Assert.Equal(Color.white, R(s, "Fuselage").sharedMaterial.color);
        Assert.Equal("Leather (Instance)", Mats(s, "Seats"));
        AllRenderers(s, "CarTarget", false);
    }

    [Fact]
    public void PlaneLostRestoresTheNamedLayersAndTheOrangeChange()
    {
        var s = AR().Run("track PlaneTarget found");
        Assert.True(s.On("PlaneModel") && s.On("Plane_Buttons") && s.On("Plane_UIWheel") && s.On("PlaneTV"));
        // Orange is applied while the engine layer is chosen, which textures Battery with Carbon;
        // the second seat-planes tap comes before the loss.
        s.Run("tap ShowSeatPlanesButton", "tap ShowEngineButton", "tap OrangeButton");
        Assert.Equal("Carbon", R(s, "Battery").sharedMaterial.mainTexture.name);
        s.Run("tap ShowSeatPlanesButton", "track PlaneTarget lost");
        Assert.False(s.On("GraphenePlanes"));
        // Doors, wheel covers and the engine cover hidden by seat planes are back after the loss.
        Assert.True(s.On("Door_L") && s.On("Door_R") && s.On("WheelCover_L") && s.On("WheelCover_R") && s.On("EngineCover"));
        Assert.False(s.On("PlaneModel") || s.On("Plane_Buttons") || s.On("Plane_UIWheel") || s.On("PlaneTV"));
        Assert.Equal("100100100", Shown(s, "Plane"));
        Assert.False(changeToOrange.orangeColourChanged);
        Assert.Equal("BatteryCase (Instance)", Mats(s, "Battery"));
        Assert.Equal("BatteryTex", R(s, "Battery").sharedMaterial.mainTexture.name);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), R(s, "Battery").sharedMaterial.color);
        AllRenderers(s, "PlaneTarget", false);
    }

    [Fact]
    public void NaneneShowsItsVariantsAndOnLossRestoresOnlyTheColours()
    {
        var s = AR().Run("track NaneneTarget found");
        Assert.True(s.On("NaneneModel") && s.On("NaneneTV"));
        // Found shows a different set than the plane and car: 1_B, 2_C and 3_C.
        Assert.Equal("010001001", Shown(s, "Nanene"));
        s.Run("call ButtonManager.ShowInteriorMaterial", "call changeToYellow.ChangeColor", "track NaneneTarget lost");
        Assert.False(s.On("NaneneModel") || s.On("NaneneTV"));
        Assert.Equal("100100100", Shown(s, "Nanene"));
        Assert.False(changeToYellow.yellowColourChanged);
        // Only colours are restored: Seats keeps the yellow material, now in its original brown,
        // and Fuselage stays glass.
        Assert.Equal("Yellow (Instance)", Mats(s, "Seats"));
        Assert.Equal(new Color(0.4f, 0.2f, 0.1f), R(s, "Seats").sharedMaterial.color);
        Assert.Equal("Glass+Glass", Mats(s, "Fuselage"));
    }

    [Fact]
    public void BatteryShowsItsVariantsAndOnLossFlipsDownAndRestoresTheColours()
    {
        var s = AR().Run("track BatteryTarget found");
        Assert.Equal("010001001", Shown(s, "Battery"));
        s.Run("call Flip_90.MoveObjectUp", "call ButtonManager.ShowBody", "call changeToGreen.ChangeColor", "track BatteryTarget lost");
        Assert.Contains("next Down", s.Said("show BatteryModel")[0]);
        Assert.Equal("100100100", Shown(s, "Battery"));
        Assert.False(changeToGreen.greenColourChanged);
        Assert.Equal(Color.white, R(s, "Fuselage").sharedMaterial.color);
        AllRenderers(s, "BatteryTarget", false);
    }

    [Fact]
    public void ASwipeTurnsTheModelWhichCoastsToAStop()
    {
        var s = AR().Run("track PlaneTarget found", "swipe 300 1000 30 0");
        // A drag of 30 turns the model about 30 degrees about y at once; the upper bound leaves
        // room for a little coasting.
        Assert.InRange(Euler(s, "PlaneModel").y, 30f, 31.6f);
        s.Run("wait 2");
        float coasted = Euler(s, "PlaneModel").y;
        // Still turning after the drag ends; the equal reading one second later shows the turn has
        // stopped by two seconds.
        Assert.InRange(coasted, 40f, 60f);
        s.Run("wait 1");
        Assert.Equal(coasted, Euler(s, "PlaneModel").y, 3);
    }

    [Theory]
    [InlineData("PlaneTarget", "PlaneModel", "Plane_Wheel")]
    [InlineData("CarTarget", "CarModel", "Car_Wheel")]
    public void TouchZonesSendSwipesToTheModelTheWheelOrNowhere(string target, string model, string wheel)
    {
        var s = AR().Run("track " + target + " found", "swipe 800 400 0 20");
        // A vertical drag of 20 in this zone turns the wheel to 2.25 about z and leaves the model
        // as it was.
        Assert.Equal(2.25f, Euler(s, wheel).z, 3);
        Assert.Equal(0f, Euler(s, model).y, 3);
        // A drag of -1 takes 1 off, giving 1.25.
        s.Run("swipe 800 400 0 -1");
        Assert.Equal(1.25f, Euler(s, wheel).z, 3);
        // Two more upward drags reach only 3.5, not a further 2.25 each.
        s.Run("swipe 800 400 0 30", "swipe 800 400 0 20");
        Assert.Equal(3.5f, Euler(s, wheel).z, 3);
        // After 1.1 seconds a drag of -1 again takes 1 off, so 3.5 becomes 2.5.
        s.Run("wait 1.1", "swipe 800 400 0 -1");
        Assert.Equal(2.5f, Euler(s, wheel).z, 3);
        // A drag at (100, 1800) reaches neither the model nor the wheel.
        s.Run("swipe 100 1800 30 0", "wait 1");
        Assert.Equal(0f, Euler(s, model).y, 3);
        s.Run("swipe 300 1000 30 0");
        Assert.InRange(Euler(s, model).y, 30f, 31.6f);
    }

    [Fact]
    public void NaneneTurnsAboutZUnlessFlippedAndTheBatteryNotWhileFlipped()
    {
        var s = AR().Run("track NaneneTarget found", "track BatteryTarget found", "swipe 300 1000 10 0");
        // Nanene turns about z, the battery about y, by the same drag of 10.
        Assert.Equal(10f, Euler(s, "NaneneModel").z, 3);
        Assert.Equal(10f, Euler(s, "BatteryModel").y, 3);
        // The 2-second wait lets the earlier turn settle before the rotations are stored.
        s.Run("wait 2", "call Flip_90.MoveObjectUp");
        Quaternion nanene = s.Obj("NaneneModel").transform.localRotation, battery = s.Obj("BatteryModel").transform.localRotation;
        s.Run("swipe 300 1000 10 0");
        // Once flipped, Nanene's new turn of 10 is about y relative to its stored rotation, while
        // the battery does not turn at all.
        Assert.Equal(10f, (Quaternion.Inverse(nanene) * s.Obj("NaneneModel").transform.localRotation).eulerAngles.y, 3);
        Assert.Equal(battery, s.Obj("BatteryModel").transform.localRotation);
    }

    [Fact]
    public void TurnObjectsOffHidesOneLayerAPressAndTheFifthShowsAll()
    {
        var s = AR().Run("track PlaneTarget found");
        string[] layers = { "Body_Plane", "Interior_Seats", "Engine", "Wheels_Plane" };
        for (int press = 1; press <= 4; press++)
        {
            s.Run("tap TurnObjectsOffButton");
            // After press n the first n layers are hidden: press 1 hides only Body_Plane, press 4
            // hides all four.
            Assert.Equal(layers.Select((l, i) => i >= press), layers.Select(s.On));
        }
        s.Run("tap TurnObjectsOffButton");
        Assert.All(layers, l => Assert.True(s.On(l)));
        // The sixth press starts the cycle again by hiding the body.
        s.Run("tap TurnObjectsOffButton");
        Assert.False(s.On("Body_Plane"));
    }

    [Theory]
    [InlineData("ShowBody", "010001001", "planeBody")]
    [InlineData("ShowOnboardSensor", "001010001", null)]
    [InlineData("ShowInteriorMaterial", "001001010", "Interior")]
    [InlineData("ShowSeatFabricesLeather", "010010001", "Interior")]
    [InlineData("ShowBattery", "010001001", "Engine")]
    [InlineData("ShowEngine", "001001010", "Engine")]
    [InlineData("ShowWheels", "010010001", "planeWheel")]
    [InlineData("showRunner", "010010001", "Consumer")]
    public void ConfiguratorButtonsSetProductsSubLayerAndTag(string method, string products, string tag)
    {
        // Lights go on first, so the ObjectLights check shows that only showRunner leaves them on.
        var s = AR().Run("track PlaneTarget found", "tap TurnLightsOnButton", "call ButtonManager." + method);
        Assert.Equal(products, Shown(s, "Plane"));
        // ShowOnboardSensor is expected to leave the tag null.
        Assert.Equal(tag, ButtonManager.buttonTag);
        Assert.Equal(method == "ShowOnboardSensor", s.On("Sensors"));
        Assert.Equal(method == "showRunner", s.On("ObjectLights"));
    }

    [Fact]
    public void SeatPlanesHidesTheBlockingPartsAndWheelsAndBodyShowThemAgain()
    {
        var s = AR().Run("track PlaneTarget found", "tap ShowSeatPlanesButton");
        string[] blocking = { "Door_L", "Door_R", "WheelCover_L", "WheelCover_R", "EngineCover" };
        // Seat planes show GraphenePlanes and hide all five blocking parts.
        Assert.True(s.On("GraphenePlanes"));
        Assert.All(blocking, b => Assert.False(s.On(b)));
        s.Run("tap ShowWheelsButton");
        // Wheels hide the planes and the wheel covers but bring back the doors and the engine
        // cover.
        Assert.False(s.On("GraphenePlanes") || s.On("WheelCover_L") || s.On("WheelCover_R"));
        Assert.True(s.On("Door_L") && s.On("Door_R") && s.On("EngineCover"));
        s.Run("tap ShowBodyButton");
        Assert.All(blocking, b => Assert.True(s.On(b)));
    }

    [Fact]
    public void LightsSwitchAndTheHornPlaysItsClipThenHides()
    {
        var s = AR().Run("track PlaneTarget found", "tap TurnLightsOnButton");
        Assert.Equal(0f, s.Get<Light>("MainLight").intensity);
        Assert.True(s.On("ObjectLights"));
        s.Run("tap TurnLightsOffButton");
        Assert.Equal(1f, s.Get<Light>("MainLight").intensity);
        Assert.False(s.On("ObjectLights"));
        s.Run("tap PlayHornButton");
        Assert.True(s.On("Horn") && s.Get<AudioSource>("Horn").isPlaying);
        // The horn is still shown at 1.4 seconds and hidden by 1.6, so it hides in between.
        s.Run("wait 1.4");
        Assert.True(s.On("Horn"));
        s.Run("wait 0.2");
        Assert.False(s.On("Horn"));
    }

    [Fact]
    public void PartsRegisterTheirColoursTexturesAndMaterials()
    {
        var s = AR();
        // The lists are filled when the scene loads, one entry per part in Parts order.
        Assert.Equal(Parts, createObjectList.objectList.Select(g => g.name));
        Assert.Equal(Parts.Select(p => R(s, p).sharedMaterial.color), createObjectList.colourList);
        Assert.Equal("PaintTex", createObjectList.textureList[0].name);
        // Window has no texture, so its slot holds null, as the null for Window in the revisit
        // test shows.
        Assert.Null(createObjectList.textureList[1]);
        Assert.Equal(new[] { "Paint (Instance)", "Stripe (Instance)" }, createObjectList.materialArrayList[0].Select(m => m.name));
        Assert.Equal(Parts.Length, createObjectList.materialArrayList.Count);
    }

    [Fact]
    public void AfterLeavingWithAColourOnTheNextVisitRevertsToItsOwnPartsColoursAndTextures()
    {
        // Green is applied, the scene left and loaded again; the two frames come before the next
        // visit's commands.
        var s = AR().Run("track PlaneTarget found", "tap ShowBodyButton", "tap GreenButton", "tap HomeButton", "tap ARButton", "frames 2");
        s.Run("track PlaneTarget found", "tap ShowInteriorMaterialButton", "tap OrangeButton", "tap RevertOrangeButton");
        // Still nine entries after the second load, not nine more.
        Assert.Equal(Parts.Length, createObjectList.materialArrayList.Count);
        Assert.Equal(new[] { "PaintTex", null, "WingTex", "LeatherTex" }, Parts.Take(4).Select(p => R(s, p).sharedMaterial.mainTexture?.name));
        Assert.Equal(new Color(0.4f, 0.2f, 0.1f), R(s, "Seats").sharedMaterial.color);
    }

    [Fact]
    public void GreenTintsTheChosenPartsGlassesTheRestAndRevertsEverything()
    {
        var s = AR().Run("track PlaneTarget found", "tap ShowBodyButton", "tap GreenButton");
        // The three body parts turn green but keep their own materials; the six other parts get
        // Glass.
        Assert.All(new[] { "Fuselage", "Window", "Plane" }, p => Assert.Equal(Color.green, R(s, p).sharedMaterial.color));
        Assert.Equal(Originals[0], Mats(s, "Fuselage"));
        Assert.All(Parts.Skip(3), p => Assert.Equal("Glass", Mats(s, p)));
        s.Run("tap RevertGreenButton");
        Assert.Equal("Paint (Instance)+Stripe (Instance)", Mats(s, "Fuselage"));
        Assert.Equal(Color.white, R(s, "Fuselage").sharedMaterial.color);
        Assert.Equal("Leather (Instance)", Mats(s, "Seats"));
        Assert.False(changeToGreen.greenColourChanged);
    }

    [Fact]
    public void OrangeTexturesAndTintsThePartsOfTheTagButSparesWindowsAndBodyTints()
    {
        var s = AR().Run("track PlaneTarget found", "tap ShowInteriorMaterialButton", "tap OrangeButton");
        // For the interior, Seats gets Carbon and the orange tint, and Window turns to glass.
        Assert.Equal(new Color(1, 0.3f, 0), R(s, "Seats").sharedMaterial.color);
        Assert.Equal("Carbon", R(s, "Seats").sharedMaterial.mainTexture.name);
        Assert.Equal("Glass", Mats(s, "Window"));
        s.Run("tap RevertOrangeButton", "tap ShowBodyButton", "tap OrangeButton");
        Assert.Equal("Carbon", R(s, "Fuselage").sharedMaterial.mainTexture.name);
        // For the body, Fuselage gets Carbon but keeps its white tint.
        Assert.Equal(Color.white, R(s, "Fuselage").sharedMaterial.color);
        Assert.Equal("Glass", Mats(s, "Window"));
        s.Run("tap RevertOrangeButton");
        // Revert brings back each part's own texture, material and colour.
        Assert.Equal("PaintTex", R(s, "Fuselage").sharedMaterial.mainTexture.name);
        Assert.Equal("WindowGlass (Instance)", Mats(s, "Window"));
        Assert.Equal(new Color(0.4f, 0.2f, 0.1f), R(s, "Seats").sharedMaterial.color);
    }

    [Theory]
    [InlineData("Yellow", "ShowWheelsButton", "FrontWheel", "Yellow (Instance)", "YellowPaint")]
    [InlineData("Mix", "ShowRunnerButton", "Runner", "OrangeGreen (Instance)", "OrangeGreenTex")]
    [InlineData("Mix", "ShowWheelsButton", "FrontWheel", "OrangeGreen", null)]
    public void NewMaterialGoesOnTheChosenPartsGlassOnTheRestAndRevertRestoresThem(string colour, string choose, string part, string material, string texture)
    {
        var s = AR().Run("track PlaneTarget found", "tap " + choose, "tap " + colour + "Button");
        Assert.Equal(material, Mats(s, part));
        Assert.Equal(texture, R(s, part).sharedMaterial.mainTexture?.name);
        Assert.Equal("Glass", Mats(s, "Seats"));
        s.Run("tap Revert" + colour + "Button");
        // Revert restores the material names of all nine parts.
        Assert.Equal(Originals, Parts.Select(p => Mats(s, p)));
    }

    [Fact]
    public void RefreshRestoresVariantsLightsHiddenPartsAndTheColour()
    {
        // Seat planes, lights, body, green, then seat planes and lights again, before Refresh.
        var s = AR().Run("track PlaneTarget found", "tap ShowSeatPlanesButton", "tap TurnLightsOnButton", "tap ShowBodyButton",
            "tap GreenButton", "tap ShowSeatPlanesButton", "tap TurnLightsOnButton", "tap Plane_Refresh");
        Assert.Equal("100100100", Shown(s, "Plane"));
        Assert.Equal(1f, s.Get<Light>("MainLight").intensity);
        Assert.False(s.On("ObjectLights") || s.On("GraphenePlanes"));
        Assert.True(s.On("Door_L") && s.On("WheelCover_R") && s.On("EngineCover"));
        Assert.Equal(Color.white, R(s, "Fuselage").sharedMaterial.color);
        Assert.Equal("Leather (Instance)", Mats(s, "Seats"));
        Assert.False(changeToGreen.greenColourChanged);
    }

    [Fact]
    public void FlipFiresItsTriggersAndSwapsTheButtons()
    {
        var s = AR().Run("track PlaneTarget found", "tap Plane_FlipUp");
        // Flip up triggers Up on the model's animator, sets the static m_Fliped flag and swaps the
        // buttons; flip down reverses each.
        Assert.Contains("Animator Up", s.Said("show PlaneModel")[0]);
        Assert.True(Flip_90.m_Fliped && s.On("Plane_FlipDown"));
        Assert.False(s.On("Plane_FlipUp"));
        s.Run("tap Plane_FlipDown");
        Assert.Contains("Animator Down", s.Said("show PlaneModel")[0]);
        Assert.False(Flip_90.m_Fliped || s.On("Plane_FlipDown"));
        Assert.True(s.On("Plane_FlipUp"));
    }

    [Fact]
    public void SpinWheelsBurnsForTheSpinStateLengthAndIgnoresPressesMeanwhile()
    {
        var s = AR().Run("tap SpinWheelsButton");
        Assert.True(s.On("BurnParticles"));
        Assert.Contains("Animator Spin, next Idle", s.Said("show WheelSpinner")[0]);
        // The burn lasts at least 54 frames. Had the tap at frame 29 restarted it, it would still
        // burn at frame 64.
        s.Run("frames 29", "tap SpinWheelsButton", "frames 25");
        Assert.True(s.On("BurnParticles"));
        s.Run("frames 10");
        Assert.False(s.On("BurnParticles"));
    }

    [Fact]
    public void EachInfoTextButtonShowsOnlyItsPanel()
    {
        var s = AR();
        string[] topics = { "Wheel", "OnBoard", "BodWork", "Battery", "CarSet", "Interior" };
        foreach (string topic in topics)
        {
            s.Run("tap Text" + topic + "Button");
            // Exactly one panel is shown after each tap: the one matching the button.
            Assert.Equal(topics.Select(t => t == topic), topics.Select(t => s.On("InfoText_" + t)));
        }
    }

    /// <summary>
    /// Static carousel state of the car handler, read as a pair (icon index, slot index).
    /// </summary>
    static (int icon, int location) CarIndices => (DefaultTrackableEventHandler.indexIcon, DefaultTrackableEventHandler.indexLocation);

    [Fact]
    public void ForwardCollisionsPlaceTheNextIconOnTheNextSlotAndWrap()
    {
        var s = AR();
        // The car carousel starts at icon 0 and slot 2.
        Assert.Equal((0, 2), CarIndices);
        s.Run("collide CarouselForward");
        // Each forward collision puts Icon_(icon+1) on Slot_(slot+1), then both indices advance: 0
        // and 2 place Icon_1 on Slot_3 and give (1, 3).
        Assert.Equal(s.Obj("Slot_3").transform.position, s.Obj("Icon_1").transform.position);
        Assert.Equal(Quaternion.identity, s.Obj("Icon_1").transform.rotation);
        Assert.Equal((1, 3), CarIndices);
        for (int i = 0; i < 13; i++) s.Run("collide CarouselForward2");
        // Thirteen more give (5, 0): the icons wrap after 8 (1 + 13 = 14, less 9, is 5) and the
        // slots after 15 (3 + 13 = 16 becomes 0).
        Assert.Equal((5, 0), CarIndices);
        s.Run("collide CarouselForward", "collide CarouselForward", "collide CarouselForward", "collide CarouselForward");
        Assert.Equal((0, 4), CarIndices);
        // The last of the four places Icon_9 (icon index 8) on Slot_4 (slot index 3) and wraps the
        // icon index to 0.
        Assert.Equal(s.Obj("Slot_4").transform.position, s.Obj("Icon_9").transform.position);
        Assert.Equal(s.Obj("Slot_4").transform.localRotation, s.Obj("Icon_9").transform.localRotation);
    }

    [Fact]
    public void BackwardCollisionsPlaceFromTheRegisteredIconsAndWrapBackwards()
    {
        var s = AR().Run("collide CarouselBack");
        Assert.Equal(s.Obj("Slot_3").transform.position, s.Obj("Icon_1").transform.position);
        // A backward collision also places Icon_1 on Slot_3 first, then moves the indices to (5,
        // 1).
        Assert.Equal((5, 1), CarIndices);
        s.Run("collide CarouselBack");
        Assert.Equal(s.Obj("Slot_2").transform.position, s.Obj("Icon_6").transform.position);
        s.Run("collide CarouselBack");
        // The slot index steps back from 0 to 15, and rotation is disabled afterwards.
        Assert.Equal((3, 15), CarIndices);
        Assert.False(DefaultTrackableEventHandler.canRotate);
    }

    [Fact]
    public void PlaneCollisionsWrapTheSlotsBackToTheStartPoint()
    {
        var s = AR().Run("collide PlaneCarousel");
        // The plane carousel puts its first icon on its fifth slot.
        Assert.Equal(s.Obj("PlaneSlot_5").transform.position, s.Obj("PlaneIcon_1").transform.position);
        for (int i = 0; i < 11; i++) s.Run("collide PlaneCarousel");
        // After twelve collisions the plane indices are back at (0, 4).
        Assert.Equal((0, 4), (TrackablePlane.indexIcon, TrackablePlane.indexLocation));
        Assert.False(TrackablePlane.canRotate);
    }

    [Fact]
    public void OnASecondVisitTheCarouselsMoveThatVisitsIcons()
    {
        var s = AR().Run("collide CarouselForward", "collide PlaneCarousel", "tap HomeButton", "tap ARButton", "frames 2");
        Assert.Equal("AR Scene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        s.Run("collide CarouselForward", "collide PlaneCarousel");
        // The new scene's Icon_1 is expected on Slot_3, as on a first visit.
        Assert.Equal(s.Obj("Slot_3").transform.position, s.Obj("Icon_1").transform.position);
        Assert.Equal(s.Obj("PlaneSlot_5").transform.position, s.Obj("PlaneIcon_1").transform.position);
    }

    [Fact]
    public void PinnedIconHelpersHoldPositionRotationAndNegateIconsPastTheThresholds()
    {
        var s = AR();
        s.Obj("CarouselPin").transform.position = new Vector3(1, 2, 3);
        s.Obj("Icon_1").transform.rotation = Quaternion.Euler(0, 0, 40);
        s.Run("frames 1");
        // Whatever position is set, the pin is back at (500, 100, 5) after one frame, and Icon_1's
        // turn of 40 about z is undone.
        Assert.Equal(new Vector3(500, 100, 5), s.Obj("CarouselPin").transform.position);
        Assert.Equal(Quaternion.identity, s.Obj("Icon_1").transform.rotation);
        Assert.Equal(new Vector3(-340, 500, 0), s.Obj("Icon_2").transform.position);
        s.Obj("Icon_2").transform.position = new Vector3(0, 0, 7);
        s.Run("frames 1");
        // Icon_2 moved to (0, 0, 7) is at (120, -120, 0) a frame later and stays there the
        // following frame.
        Assert.Equal(new Vector3(120, -120, 0), s.Obj("Icon_2").transform.position);
        s.Run("frames 1");
        Assert.Equal(new Vector3(120, -120, 0), s.Obj("Icon_2").transform.position);
    }

    [Fact]
    public void SpinTurnsAtItsRateAndSpinUIFollowsTheVerticalDrag()
    {
        var s = AR().Run("wait 2");
        // About 91 degrees after 2 seconds, roughly 45 degrees a second.
        Assert.InRange(Euler(s, "SpinningLogo").z, 89f, 93f);
        s.Run("swipe 300 1000 0 20");
        // A vertical drag of 20 turns SpinUIObject 20 degrees about y.
        Assert.Equal(20f, Euler(s, "SpinUIObject").y, 3);
    }

    [Fact]
    public void ScanLineSweepsWhileCloudRecognitionIsOnAndHidesWhenOff()
    {
        var s = AR().Run("cloud on");
        Renderer line = R(s, "ScanLine");
        Assert.True(line.enabled);
        float first = s.Obj("ScanLine").transform.localPosition.y;
        s.Run("wait 1");
        // The line moves down while it sweeps and keeps its depth of 0.306.
        Assert.True(s.Obj("ScanLine").transform.localPosition.y < first);
        Assert.Equal(0.306f, s.Obj("ScanLine").transform.localPosition.z, 3);
        s.Run("cloud off");
        Assert.False(line.enabled);
    }

    [Fact]
    public void OptionsConfigAnswersWhetherAnyOptionIsOn()
    {
        var s = AR();
        Assert.Equal(new[] { "OptionsConfig.AnyOptionsEnabled = True" }, s.Said("call OptionsConfig.AnyOptionsEnabled"));
        OptionsConfig config = s.Get<OptionsConfig>("OptionsConfig");
        config.options[0].enabled = false;
        // Turning off the first option gives false, so no other option in the scene's config is
        // on.
        Assert.False(config.AnyOptionsEnabled());
        config.options = new OptionsConfig.Option[0];
        // With no options at all the answer is false.
        Assert.False(config.AnyOptionsEnabled());
    }
}
