/*
 * Registers a builder with SceneManager.AddToBuild for each scene name in build order, after the
 * MessageBox prefab has been added to Resources. Each builder creates the scene's objects with the
 * Build helpers and fills in the fields that the scene's components read. It wires buttons to
 * methods by name through persistent listeners, as the Inspector would. The Load scenes hold a
 * single Async component and sit just before the scene they name. Splash, named by First, is the
 * scene the player loads first.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using static Build;

/// <summary>
/// The build's scene list, each scene's objects built with the project's components and the
/// values an Inspector would hold.
/// </summary>
public static partial class Scenes
{
    /// <summary>
    /// Must match one of the names added in AddAll, since the player loads this name at start.
    /// </summary>
    public const string First = "Splash";

    public static void AddAll()
    {
        // Runs before any scene is added, so the prefab is registered before the first scene
        // loads.
        AddPrefabs();
        SceneManager.AddToBuild("Splash", Splash);
        // Each one-line scene is a single object carrying one Async component. Their places in the
        // list between the full scenes are part of the build order.
        SceneManager.AddToBuild("BlankScene", () => Add<AsyncMenu>(Obj("AsyncMenu")));
        SceneManager.AddToBuild("Menu", Menu);
        SceneManager.AddToBuild("ARSceneLoad", () => Add<AsyncARScene>(Obj("AsyncARScene")));
        SceneManager.AddToBuild("AR Scene", ARScene);
        SceneManager.AddToBuild("LoadQuiz", () => Add<AsyncQuiz>(Obj("AsyncQuiz")));
        SceneManager.AddToBuild("Quiz", Quiz);
        SceneManager.AddToBuild("LoadContact", () => Add<AsyncContactScene>(Obj("AsyncContactScene")));
        SceneManager.AddToBuild("Contact", Contact);
        SceneManager.AddToBuild("LoadMeetTheTeam", () => Add<AsyncMeetTheTeam>(Obj("AsyncMeetTheTeam")));
        SceneManager.AddToBuild("MeetTheTeam", MeetTheTeam);
    }

    static void Splash()
    {
        Add<SplashDelay>(Obj("SplashDelay"));
        // Splash has one root Canvas with two images under it.
        GameObject canvas = Ui("Canvas", null, true, typeof(Canvas));
        GameObject logo = Ui("Logo", canvas, true, typeof(Image), typeof(CanvasGroup), typeof(FadeIn));
        // The logo starts fully transparent; FadeIn is handed that CanvasGroup.
        logo.GetComponent<CanvasGroup>().alpha = 0;
        logo.GetComponent<FadeIn>().uiElement = logo.GetComponent<CanvasGroup>();
        GameObject glow = Ui("ScalingImage", canvas, true, typeof(Image), typeof(Scaling));
        Scaling scaling = glow.GetComponent<Scaling>();
        // Scaling is pointed at its own object, with a start size of 1.
        scaling.Object = glow;
        scaling.startSize = 1;
    }

    /// <summary>Home and AR buttons, as the scenes after the menu have them.</summary>
    static void Home(GameObject canvas)
    {
        // Quiz, MeetTheTeam and Contact each get their own HomeScript object, which both buttons
        // call by method name.
        HomeScript home = Add<HomeScript>(Obj("HomeScript"));
        Btn("HomeButton", canvas, (home, "LoadMenuScene"));
        Btn("ARButton", canvas, (home, "LoadARScene"));
    }

    static void Menu()
    {
        GameObject canvas = Ui("Canvas", null, true, typeof(Canvas));
        ButtonMenuManager menu = Add<ButtonMenuManager>(Obj("ButtonMenuManager"));
        // Every menu button gets a ButtonFreshHold. Six of them are stored in menu fields; the
        // contact button is not.
        GameObject MenuButton(string name, string method)
        {
            GameObject b = Btn(name, canvas, (menu, method));
            Add<ButtonFreshHold>(b);
            return b;
        }
        menu.button_AR = MenuButton("ARButton", "LoadARScene");
        menu.button_About = MenuButton("AboutButton", "AboutTab_Open");
        menu.button_Presentation = MenuButton("PresentationButton", "Load_PowerPoint");
        menu.button_Meet_The_Team = MenuButton("MeetTheTeamButton", "LoadMeetTheTeamScene");
        menu.button_News_Letter = MenuButton("NewsLetterButton", "Load_News_Letter_Alerts");
        menu.button_Quiz = MenuButton("QuizButton", "Load_Quiz");
        MenuButton("ContactButton", "Load_Contact");

        // The chained assignment stores the popup in PopupPanel and keeps it in a local, so its
        // children can be built under it. It starts hidden.
        GameObject popup = menu.PopupPanel = Ui("AboutPopup", canvas, false, typeof(Image));
        Btn("CloseAboutButton", popup, (menu, "AboutTab_Close"));
        Btn("Comp1Button", popup, (menu, "About_Comp_1_Panel_Show"));
        Btn("Comp2Button", popup, (menu, "About_Comp_2_Panel_Show"));
        Btn("Comp3Button", popup, (menu, "About_Comp_3_Panel_Show"));
        Btn("Comp4Button", popup, (menu, "About_Comp_4_Panel_Show"));
        Btn("ARInfoButton", popup, (menu, "AboutAR_Panel_Show"));
        Btn("RaltezoLink", popup, (menu, "Load_Raltezo"));
        Btn("GarremexLink", popup, (menu, "Load_garremex"));
        Btn("BralavexLink", popup, (menu, "Load_Bralavex"));
        Btn("SysaraLink", popup, (menu, "Load_Sysara"));
        // The five info texts start hidden, and their objects, not their Text components, are
        // stored in the menu.
        menu.Comp_1Info = Txt("Comp_1Info", popup, "Raltezo", false).gameObject;
        menu.Comp_2Info = Txt("Comp_2Info", popup, "Garremex", false).gameObject;
        menu.Comp_3Info = Txt("Comp_3Info", popup, "Bralavex", false).gameObject;
        menu.Comp_4Info = Txt("Comp_4Info", popup, "Sysara", false).gameObject;
        menu.ARInfo = Txt("ARInfo", popup, "Augmented reality", false).gameObject;

        VideoControls video = Add<VideoControls>(Obj("VideoControls"));
        video.can = Ui("VideoPanel", canvas, false, typeof(Image));
        // The VideoPlayer sits inside the hidden panel and does not play on awake, so the clip
        // waits for a button.
        video.videoPlayer = Add<VideoPlayer>(Ui("MenuVideo", video.can, true, typeof(RawImage)));
        video.videoPlayer.playOnAwake = false;
        video.videoPlayer.clip = new VideoClip { name = "Showreel", length = 12 };
        // One click calls both listeners in order: the video starts, then the menu deactivates.
        // The stop button does the reverse.
        Btn("StartVideoButton", canvas, (video, "StartVideo"), (menu, "DeactivateForVideo"));
        Btn("PlayVideoButton", video.can, (video, "PlayVideo"));
        Btn("PauseVideoButton", video.can, (video, "PauseVideo"));
        Btn("StopVideoButton", video.can, (video, "StopVideo"), (menu, "ActivateForVideo"));
    }

    static void Quiz()
    {
        GameObject canvas = Ui("Canvas", null, true, typeof(Canvas));
        // The quiz fields are set by reflection, so each question_N and answer_N_L name built
        // below must match a public field of quiz.
        quiz q = Add<quiz>(Obj("Quiz"));
        q.intro = Txt("Intro", canvas, "How well do you know us?").gameObject;
        // The start button and the intro text start visible; the score and the reset button start
        // hidden.
        q.start = Btn("StartButton", canvas, (q, "startQuiz"));
        q.score = Txt("Score", canvas, "", false).gameObject;
        q.reset = Btn("ResetButton", canvas, (q, "resetQuiz"));
        q.reset.SetActive(false);
        for (int n = 1; n <= 8; n++)
        {
            typeof(quiz).GetField("question_" + n).SetValue(q, Txt("Question_" + n, canvas, "Question " + n, false).gameObject);
            foreach (string letter in new[] { "A", "B", "C" })
            {
                // All eight buttons for one letter call the same answer_A_Box, answer_B_Box or
                // answer_C_Box method, whichever question they belong to. That makes 24 answer
                // buttons in all, each starting hidden.
                GameObject answer = Btn("Answer_" + n + "_" + letter, canvas, (q, "answer_" + letter + "_Box"));
                answer.SetActive(false);
                typeof(quiz).GetField("answer_" + n + "_" + letter).SetValue(q, answer);
            }
        }
        Home(canvas);
    }

    static void MeetTheTeam()
    {
        GameObject canvas = Ui("Canvas", null, true, typeof(Canvas));
        StreamVideo team = Add<StreamVideo>(Obj("TeamVideo"));
        // The team video and the avatar share this one hidden panel through their can fields.
        team.can = Ui("VideoPanel", canvas, false, typeof(Image));
        team.image = Ui("VideoScreen", team.can, true, typeof(RawImage)).GetComponent<RawImage>();
        team.videoToPlay = new VideoClip { name = "MeetTheTeam", length = 20 };
        Btn("PlayVideoButton", canvas, (team, "PlayVideo"));
        Btn("PauseVideoButton", team.can, (team, "PauseVideo"));
        Btn("StopVideoButton", team.can, (team, "StopVideo"));

        GameObject avatar = Ui("Avatar", canvas, false, typeof(RawImage));
        stream_Avatar guide = Add<stream_Avatar>(avatar);
        // The avatar object is both the guide's avatar and the team video's videoPlayerAvatar, so
        // both components act on the same object.
        guide.avatar = team.videoPlayerAvatar = avatar;
        guide.can = team.can;
        guide.image = avatar.GetComponent<RawImage>();
        guide.videoToPlay = new VideoClip { name = "Avatar", length = 6 };
        GameObject replay = Btn("ReplayAvatarButton", canvas);
        // The first listener activates the avatar with the argument true. The replay call is wired
        // after it, so it runs on an already active object.
        replay.GetComponent<Button>().onClick.AddPersistentListener(avatar, "SetActive", true);
        Wire(replay, (guide, "replay"));
        Btn("StopAvatarButton", canvas, (guide, "stop"));
        Home(canvas);
    }

    /// <summary>The MessageBox prefab that Resources.Load("MessageBox") returns.</summary>
    public static void AddPrefabs()
    {
        // The prefab is a root object with a Canvas and a MessageBox. Its OK button calls
        // MessageBoxButton on that same MessageBox.
        GameObject box = Ui("MessageBox", null, true, typeof(Canvas), typeof(MessageBox));
        Txt("Title", box, "Title");
        Txt("Body", box, "Body");
        Btn("OKButton", box, (box.GetComponent<MessageBox>(), "MessageBoxButton"));
        Resources.Register("MessageBox", box);
    }

    static void Contact()
    {
        GameObject canvas = Ui("Canvas", null, true, typeof(Canvas));
        EasyContactForm form = Add<EasyContactForm>(Obj("ContactForm"));
        // The form lives on this hidden canvas and is shown only through the email button.
        GameObject email = Ui("EmailCanvas", canvas, false, typeof(Canvas));
        FormItem Item(string name, Type input, string label, FormItem.SpecialValidation type, bool required = true)
        {
            // required goes both to the constructor and to IsRequired. Each field is an Image plus
            // the given input component, with a grey label next to it.
            var item = new FormItem(Ui(name, email, true, typeof(Image), input), required) { IsRequired = required, FieldType = type };
            item.FieldDescription = Txt(name + "Label", email, label);
            item.FieldDescription.color = new Color(0.2f, 0.2f, 0.2f);
            return item;
        }
        FormItem Field(string name, string label, FormItem.SpecialValidation type, bool required = true) =>
            Item(name, typeof(InputField), label, type, required);
        // Every field is required except the website. The privacy item is a Toggle checked with
        // BoxChecked rather than an InputField.
        form.FormFields = new[]
        {
            Field("NameField", "Name", FormItem.SpecialValidation.Name),
            Field("AddressField", "Street and number", FormItem.SpecialValidation.Address),
            Field("ZipField", "ZIP", FormItem.SpecialValidation.ZIP),
            Field("CityField", "City", FormItem.SpecialValidation.City),
            Field("PhoneField", "Phone", FormItem.SpecialValidation.Phone),
            Field("EmailField", "E-mail", FormItem.SpecialValidation.eMail),
            Field("MessageField", "Message", FormItem.SpecialValidation.Message),
            Field("CompanyField", "Company", FormItem.SpecialValidation.NoSpecialValidation),
            Field("WebsiteField", "Website", FormItem.SpecialValidation.Website, false),
            Item("PrivacyToggle", typeof(Toggle), "I accept the privacy policy", FormItem.SpecialValidation.BoxChecked),
        };
        form.CountryDropdown = Add<Dropdown>(Ui("CountryDropdown", email, true, typeof(Image)));
        form.CountryDropdown.captionText = Txt("Caption", form.CountryDropdown.gameObject, "Select your country");
        // The dropdown starts with one option, which is the same prompt as its caption, so value 0
        // is the prompt.
        form.CountryDropdown.options.Add(new Dropdown.OptionData("Select your country"));
        form.SubmitButton = Btn("SubmitButton", email, (form, "SubmitContactForm"));
        Btn("ResetButton", email, (form, "ResetContactForm"));
        form.MessageSentScreen = Txt("MessageSentScreen", canvas, "Thank you! Your message was sent.", false).gameObject;
        form.ErrorScreen = Txt("ErrorScreen", canvas, "Sorry, your message could not be sent.", false).gameObject;
        // Mail goes to a local server without SSL.
        form.SendMail = true;
        form.SMTP_Server = "localhost";
        form.SMTP_Port = 2525;
        form.SMTP_UseSSL = false;

        ContactUIButtons contact = Add<ContactUIButtons>(Obj("ContactUIButtons"));
        // The ContactUIButtons canvas field points at the email canvas, not the root canvas; the
        // numbers panel starts hidden.
        contact.canvas = email;
        contact.numbers = Ui("NumbersPanel", canvas, false, typeof(Image));
        Btn("EmailButton", canvas, (contact, "ShowEmail"));
        Btn("CloseEmailButton", email, (contact, "HideEmail"));
        Btn("NumbersButton", canvas, (contact, "ShowNumbers"));
        Btn("CloseNumbersButton", contact.numbers, (contact, "HideNumbers"));
        foreach (string office in new[] { "HQ", "Tech", "Total", "garreMex", "Cambridge", "AAC", "Sysara" })
            Btn("Call" + office + "Button", contact.numbers, (contact, "call_" + office));

        CountryList offices = Add<CountryList>(Obj("CountryList"));
        // The country popup starts hidden and is opened and closed by the two buttons below.
        offices.m_PopupPanel = Ui("CountryPopup", canvas, false, typeof(Image));
        Btn("ShowCountriesButton", canvas, (offices, "showCountryList"));
        Btn("HideCountriesButton", offices.m_PopupPanel, (offices, "hideCountryList"));

        BrowserOpener browser = Add<BrowserOpener>(Obj("BrowserOpener"));
        browser.pageToOpen = "https://www.raltezo.example/contact";
        browser.pageTitle = "Raltezo";
        Btn("OpenBrowserButton", canvas, (browser, "OnButtonClicked"));
        Btn("ClearCacheButton", canvas, (browser, "OnClearCacheClicked"));
        // This is the only builder here that makes an InAppBrowserBridge, which the player's js
        // command looks for.
        Obj("InAppBrowserBridge", null, true, typeof(InAppBrowserBridge), typeof(JSExecute));
        Obj("NativeEditBoxGlobalListener", null, true, typeof(NativeEditBoxGlobalListener));
        Home(canvas);
    }
}
