/*
 * Drives the splash, loader, menu, quiz and video scenes through Session commands, checking the
 * active scene name, printed lines and component state after frame steps or timed waits. Loader
 * tests rely on each loader scene switching to its target within the frames stepped. Menu tests
 * start from BlankScene, which the splash test shows is followed by Menu. Video tests use wait
 * times to bound playback position, so a change in clip timing shifts their expected ranges.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// Splash, loaders, menu, quiz and the two video scenes, driven through the player.
/// </summary>
public class MenuScenesTests
{
    /// <summary>
    /// Read fresh on each access, so it shows the scene after the latest load.
    /// </summary>
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void SplashFadesInScalesOutAndOpensTheMenuAfterEightSeconds()
    {
        // With no loader the first scene runs. After 15 frames the logo is about half faded in,
        // and by about a second fully in.
        var s = new Session().Run("frames 15");
        Assert.InRange(s.Get<CanvasGroup>("Logo").alpha, 0.4f, 0.6f);
        s.Run("wait 1");
        Assert.Equal(1f, s.Get<CanvasGroup>("Logo").alpha);
        s.Run("wait 3");
        // Around four seconds in, the image has scaled to 100 and is partly faded.
        Assert.Equal(100f, s.Obj("ScalingImage").transform.localScale.x);
        Assert.InRange(s.Get<Image>("ScalingImage").color.a, 0.5f, 0.99f);
        s.Run("wait 3");
        Assert.Equal("Splash", Scene);
        Assert.InRange(s.Get<Image>("ScalingImage").color.a, 0f, 0.011f);
        s.Run("wait 1");
        // Skip(1) passes over the splash's own load line. The menu arrives through BlankScene at
        // about eight seconds.
        Assert.Equal(new[] { "Loaded scene BlankScene", "Loaded scene Menu" }, s.Lines.Where(l => l.StartsWith("Loaded scene")).Skip(1));
    }

    [Theory]
    [InlineData("ARSceneLoad", "AR Scene")]
    [InlineData("LoadQuiz", "Quiz")]
    [InlineData("LoadContact", "Contact")]
    [InlineData("LoadMeetTheTeam", "MeetTheTeam")]
    public void EachLoaderSceneOpensItsScene(string loader, string scene)
    {
        // The Session constructor loads the loader and steps two frames, which is enough for the
        // switch.
        new Session(loader);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void HomeScriptButtonsGoToTheMenuAndTheARLoader()
    {
        new Session("LoadQuiz").Run("tap HomeButton");
        Assert.Equal("Menu", Scene);
        var s = new Session("LoadMeetTheTeam").Run("tap ARButton");
        Assert.Equal("ARSceneLoad", Scene);
        // The AR button goes through ARSceneLoad, which needs one more frame to open the AR scene.
        s.Run("frames 1");
        Assert.Equal("AR Scene", Scene);
    }

    [Theory]
    [InlineData("ARButton", "ARSceneLoad", "AR Scene")]
    [InlineData("MeetTheTeamButton", "LoadMeetTheTeam", "MeetTheTeam")]
    [InlineData("QuizButton", "LoadQuiz", "Quiz")]
    [InlineData("ContactButton", "LoadContact", "Contact")]
    public void MenuButtonsOpenTheirScenesThroughTheLoaders(string button, string loader, string scene)
    {
        var s = new Session("BlankScene").Run("tap " + button, "frames 1");
        // The last two printed lines show the loader and then its target, so the button goes
        // through the loader rather than straight to the scene.
        Assert.Equal(new[] { "Loaded scene " + loader, "Loaded scene " + scene }, s.Lines.Skip(s.Lines.Count - 2));
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void MenuWebLinksOpenTheirUrls()
    {
        var s = new Session("BlankScene");
        var said = s.Said("tap PresentationButton", "tap NewsLetterButton", "tap AboutButton",
            "tap RaltezoLink", "tap GarremexLink", "tap BralavexLink", "tap SysaraLink");
        Assert.Equal(new[]
        {
            "Open URL: http://www.jalrovio.example/Raltezo/Raltezo-Triggers-1.pdf",
            "Open URL: http://www.raltezo.example/media-centre/email-alerts/",
            "Open URL: http://www.raltezo.example",
            "Open URL: http://www.garremex.example",
            "Open URL: http://www.bralavex.example",
            "Open URL: http://sysara.example",
        }, said);
    }

    /// <summary>
    /// Menu buttons that the About popup and the menu video lock; Interactable reads them in this
    /// order.
    /// </summary>
    static readonly string[] LockedButtons = { "ARButton", "AboutButton", "PresentationButton", "MeetTheTeamButton", "NewsLetterButton", "QuizButton" };

    static bool[] Interactable(Session s) => LockedButtons.Select(b => s.Get<Button>(b).interactable).ToArray();

    [Fact]
    public void AboutLocksTheMenuAndShowsOnePanelAtATime()
    {
        var s = new Session("BlankScene").Run("tap AboutButton");
        // Assert.False is the per-item check, so every locked button must be non-interactable.
        Assert.All(Interactable(s), Assert.False);
        Assert.True(s.On("AboutPopup"));
        string[] panels = { "Comp_1Info", "Comp_2Info", "Comp_3Info", "Comp_4Info", "ARInfo" };
        string[] buttons = { "Comp1Button", "Comp2Button", "Comp3Button", "Comp4Button", "ARInfoButton" };
        for (int i = 0; i < panels.Length; i++)
        {
            s.Run("tap " + buttons[i]);
            // The expected sequence is true only at index i, so after each tap exactly the tapped
            // panel is active.
            Assert.Equal(panels.Select(p => p == panels[i]), panels.Select(s.On));
        }
        s.Run("tap CloseAboutButton");
        Assert.All(Interactable(s), Assert.True);
        Assert.False(s.On("AboutPopup"));
    }

    [Fact]
    public void MenuVideoLocksTheMenuUntilStoppedAndALockedTapDoesNothing()
    {
        var s = new Session("BlankScene").Run("tap StartVideoButton");
        Assert.All(Interactable(s), Assert.False);
        // A locked tap prints a notice, and even after two frames the scene stays Menu.
        Assert.Equal(new[] { "QuizButton is not interactable: nothing happens" }, s.Said("tap QuizButton", "frames 2"));
        Assert.Equal("Menu", Scene);
        s.Run("tap StopVideoButton");
        Assert.All(Interactable(s), Assert.True);
    }

    [Fact]
    public void ButtonFreshHoldSetsTheHitThresholdAtStart()
    {
        var s = new Session("BlankScene");
        // With a threshold of 0.1, Unity ignores taps on pixels whose alpha is below it.
        Assert.All(LockedButtons, b => Assert.Equal(0.1f, s.Get<Image>(b).alphaHitTestMinimumThreshold));
    }

    [Fact]
    public void QuizScoresARoundAndAResetStartsANewOneFromZero()
    {
        var s = new Session("LoadQuiz").Run("tap StartButton");
        Assert.True(s.On("Question_1"));
        Assert.False(s.On("StartButton"));
        s.Run("tap Answer_1_B");
        Assert.False(s.On("Question_1"));
        Assert.True(s.On("Question_2") && s.On("Answer_2_A") && s.On("Answer_2_B") && s.On("Answer_2_C"));
        s.Run("tap Answer_2_C", "tap Answer_3_B", "tap Answer_4_C", "tap Answer_5_A", "tap Answer_6_A", "tap Answer_7_C", "tap Answer_8_A");
        // B,C,B,C,A,A,C,A is the full key, so every answer counts.
        Assert.Equal("8 / 8", s.Get<Text>("Score").text);
        Assert.True(s.On("Score") && s.On("ResetButton"));

        s.Run("tap ResetButton");
        Assert.True(s.On("StartButton") && s.On("Intro"));
        Assert.False(s.On("Score") || s.On("ResetButton"));
        s.Run("tap StartButton");
        // All-C scores 3, the same as on a fresh quiz, so the reset returned the score to zero
        // rather than adding to the earlier 8.
        for (int n = 1; n <= 8; n++) s.Run("tap Answer_" + n + "_C");
        Assert.Equal("3 / 8", s.Get<Text>("Score").text);
    }

    [Theory]
    [InlineData("AAAAAAAA", "3 / 8")]
    [InlineData("BBBBBBBB", "2 / 8")]
    [InlineData("CCCCCCCC", "3 / 8")]
    [InlineData("BCBCAACB", "7 / 8")]
    public void QuizKeyScoresEachQuestion(string answers, string score)
    {
        var s = new Session("LoadQuiz").Run("tap StartButton");
        // answers[n - 1] is question n's letter, since questions are numbered from 1.
        for (int n = 1; n <= 8; n++) s.Run("tap Answer_" + n + "_" + answers[n - 1]);
        Assert.Equal(score, s.Get<Text>("Score").text);
    }

    [Fact]
    public void VideoControlsStartPauseResumeAndStop()
    {
        var s = new Session("BlankScene").Run("tap StartVideoButton", "wait 1");
        VideoPlayer video = s.Get<VideoPlayer>("MenuVideo");
        Assert.True(s.On("VideoPanel") && video.isPlaying);
        s.Run("tap PauseVideoButton", "wait 1");
        double paused = video.time;
        Assert.False(video.isPlaying);
        // One second of play before the pause leaves the time near 1.0, and it stays there while
        // paused.
        Assert.InRange(paused, 0.9, 1.1);
        s.Run("tap PlayVideoButton", "wait 1");
        Assert.True(video.isPlaying && video.time > paused + 0.9);
        s.Run("tap StopVideoButton");
        Assert.False(video.isPlaying || s.On("VideoPanel"));
        // Stop both hides the panel and rewinds to time 0.
        Assert.Equal(0, video.time);
    }

    [Fact]
    public void TheFirstTapInANewSceneComesAfterItsStart()
    {
        var s = new Session();
        // wait 8.2 lets the splash reach the menu. No exception and a playing team video show that
        // the new scene's start ran before the tap one frame later.
        var said = s.Said("wait 8.2", "tap MeetTheTeamButton", "frames 1", "tap PlayVideoButton");
        Assert.Equal("MeetTheTeam", Scene);
        Assert.DoesNotContain(said, l => l.Contains("Exception"));
        Assert.True(s.Get<VideoPlayer>("TeamVideo").isPlaying);
    }

    [Fact]
    public void StreamVideoPreparesItsClipThenPlaysPausesAndRewinds()
    {
        // The wait gives the stream time to prepare before the screen shows the clip's texture.
        var s = new Session("LoadMeetTheTeam").Run("wait 1.1");
        Assert.Equal("MeetTheTeam", s.Get<RawImage>("VideoScreen").texture.name);
        s.Run("tap ReplayAvatarButton", "tap PlayVideoButton");
        VideoPlayer video = s.Get<VideoPlayer>("TeamVideo");
        Assert.False(s.On("Avatar"));
        Assert.True(s.On("VideoPanel") && video.isPlaying);
        s.Run("wait 2", "tap PauseVideoButton", "wait 1");
        // After two seconds of play the frame falls within 55 to 65, and the pause holds it there
        // for the next second.
        Assert.InRange(video.frame, 55, 65);
        Assert.True(s.On("VideoPanel"));
        s.Run("tap StopVideoButton");
        Assert.Equal(0, video.frame);
        Assert.False(s.On("VideoPanel") || video.isPlaying);
    }

    [Fact]
    public void AvatarPlaysOnItsImageAndHidesWhenTheClipEndsOrIsStopped()
    {
        var s = new Session("LoadMeetTheTeam").Run("tap ReplayAvatarButton", "wait 1.5");
        VideoPlayer video = s.Get<VideoPlayer>("Avatar");
        Assert.True(s.On("Avatar") && video.isPlaying);
        Assert.Equal("Avatar", s.Get<RawImage>("Avatar").texture.name);
        s.Run("wait 5");
        Assert.True(s.On("Avatar"));
        s.Run("wait 1");
        // The clip ends between 6.5 and 7.5 seconds after the tap, which hides Avatar.
        Assert.False(s.On("Avatar"));

        s.Run("tap ReplayAvatarButton", "wait 1.5", "tap ReplayAvatarButton", "wait 1.5");
        // Tapping replay while playing must not add a second VideoPlayer. Passing true includes
        // inactive components in the count.
        Assert.Single(s.Obj("Avatar").GetComponentsInChildren<VideoPlayer>(true));
        s.Run("tap ReplayAvatarButton", "wait 2", "tap StopAvatarButton");
        Assert.False(s.On("Avatar"));
        Assert.All(s.Obj("Avatar").GetComponentsInChildren<VideoPlayer>(true), v => Assert.False(v.isPlaying));
    }
}
