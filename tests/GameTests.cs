/*
 * Drives the game's scripts through the stubbed engine and checks what they do and log. The
 * constructor resets static state, registers the game's scenes and settles the guns scene for two
 * seconds. Each test then feeds touches and named steps through Program, or advances Engine time.
 * It checks scene objects through GameObject.Find and reads the console text that the stubs and
 * scripts write. The console writer and Engine state are shared by the whole process, so test
 * parallelization is switched off below.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the start does, at the guns scene, taps through the start's scenes
/// and reads what the scripts did and logged.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Takes all console output. Debug.Log lines from the player stub and exceptions caught in
    /// MonoBehaviour.call land here, so tests can search it.
    /// </summary>
    readonly StringWriter log = new StringWriter();
    SliderScript slider;
    CheckBoxScript checkBox;

    public GameTests()
    {
        Console.SetOut(log);
        Engine.reset();
        // The flag is static and noRatingDialogOnceRatingIsDone sets it to true, so it is cleared
        // here for every test.
        RateUsUtil.ratingDone = false;
        Scenes.register();
        Engine.load(GameSettings.mainMenuSceneName);
        // Two seconds of engine time let the guns scene finish its start-up before any step runs.
        Engine.run(2f);
    }

    // Runs the start's steps and gives what they logged.
    string run(params string[] steps)
    {
        // Clearing the log first means the returned text holds only these steps' output, not
        // earlier set-up.
        log.GetStringBuilder().Clear();
        Array.ForEach(steps, Program.run);
        return log.ToString();
    }

    /// <summary>
    /// Turns the named object's world position into a screen point with the UI camera, so the touch
    /// lands on that object whatever its layout.
    /// </summary>
    static void touch(string name, TouchPhase phase) => Program.touch(InputManager.uiCamera.WorldToScreenPoint(GameObject.Find(name).transform.position), phase);

    /// <summary>
    /// GameObject.Find returns only objects active in the hierarchy, so this is false both for a
    /// missing object and for a hidden one.
    /// </summary>
    static bool active(string name) => GameObject.Find(name) != null;

    static string text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    static string scene => SceneManager.GetActiveScene().name;

    static vp_FPPlayerEventHandler player => PlayerScript.instance.FPPlayer;

    static string[] paths(string output, string prefix) => output.Split('\n').Where(l => l.StartsWith(prefix)).Select(l => l.Substring(prefix.Length).Trim()).ToArray();

    /// <summary>
    /// A weather, effect or sound button counts as selected only when its SelectedIcon is active
    /// and back at full scale. An icon that is shown but still scaled down does not count.
    /// </summary>
    static bool selected(string key)
    {
        Transform icon = GameObject.Find("SettingsPopup_" + key).transform.Find("SelectedIcon");
        return icon.gameObject.activeSelf && icon.localScale == Vector3.one;
    }

    /// <summary>
    /// Tapping Use on the guns page loads the camera scene. Most camera-scene tests start from
    /// here.
    /// </summary>
    void toCamera() => run("Guns_UseButton");

    // Closing a popup hides it and brings the UI back; gives what closing logged.
    string close(string popup)
    {
        string output = run(popup + "_CloseButton");
        Assert.False(active(popup));
        Assert.True(active("UI"));
        return output;
    }

    // A scene of the test's own with the controls that no game scene holds: a slider one unit
    // long over a background a little wider, a check box and a button with a click sound.
    void loadControls()
    {
        // Registers a scene factory under "controls" and then loads it. The factory keeps the
        // slider and check box in fields so tests can call setup and getValue on them directly.
        Engine.scenes["controls"] = () =>
        {
            Scenes.createCommon();
            GameObject background = Scenes.create("SliderBackground");
            // The collider is 1.2 units wide, 0.1 wider than the one-unit slider, so a touch just
            // past either end of the knob's travel still hits the background.
            background.AddComponent<BoxCollider>().size = new Vector3(1.2f, 0.1f, 0.1f);
            slider = background.AddComponent<SliderScript>();
            slider.sliderBackground = background.transform;
            slider.sliderKnob = Scenes.create("SliderKnob", background.transform).transform;
            slider.valueText = Scenes.create("SliderValue").AddComponent<TextMesh>();
            slider.range = new Vector2(0, 10);
            slider.defaultValue = 5;
            slider.sliderLenght = 1;
            slider.valueNames = new string[0];

            checkBox = Scenes.create("CheckBox").AddComponent<CheckBoxScript>();
            checkBox.checkBoxBackground = Scenes.button("CheckBoxBackground", null).transform;
            checkBox.checkBoxMark = Scenes.create("CheckBoxMark");
            checkBox.valueText = Scenes.create("CheckBoxValue").AddComponent<TextMesh>();
            checkBox.trueValue = "on";
            checkBox.falseValue = "off";

            Scenes.button("SoundButton", null).AddComponent<ClickSound>().sound = Scenes.clip("click");
        };
        Engine.load("controls");
    }

    [Fact]
    public void sliderStartsAtTheDefaultAndFollowsATapAndADrag()
    {
        loadControls();
        slider.setup();
        // With a range of 0 to 10 over one unit, the default 5 sits halfway and puts the knob at x
        // 0, the background's centre.
        Assert.Equal(0f, slider.sliderKnob.position.x, 3);
        Assert.Equal("5", text("SliderValue"));

        // A tap at x -0.3 lies 0.2 of the way along the slider, from -0.5 to 0.5, so the value
        // becomes 0.2 × 10 = 2.
        Program.touch(InputManager.uiCamera.WorldToScreenPoint(new Vector3(-0.3f, 0, 0)), TouchPhase.Began);
        Assert.Equal(2, slider.getValue());
        Assert.Equal("2", text("SliderValue"));

        // The knob ends at x 0.3, which is 0.8 of the slider, giving value 8. A drag of 324 pixels
        // matches 0.3 units at 1080 pixels a unit, the same scale the side-button test's numbers
        // imply.
        run("SliderBackground:drag:324,0");
        Assert.Equal(0.3f, slider.sliderKnob.position.x, 3);
        Assert.Equal(8, slider.getValue());
    }

    [Fact]
    public void sliderStopsAtBothEndsAndShowsValueNames()
    {
        loadControls();
        slider.valueNames = Enumerable.Range(0, 11).Select(i => "name" + i).ToArray();
        slider.setup();
        // 594 pixels comes to 0.55 units at the same scale, past the 0.5 end, so the knob stops at
        // 0.5 and the value shows the last of eleven names.
        run("SliderBackground:drag:594,0");
        Assert.Equal(0.5f, slider.sliderKnob.position.x, 3);
        Assert.Equal("name10", text("SliderValue"));
        run("SliderBackground:drag:-594,0");
        Assert.Equal(-0.5f, slider.sliderKnob.position.x, 3);
        Assert.Equal("name0", text("SliderValue"));
    }

    [Fact]
    public void sliderShowsMoneyFormat()
    {
        loadControls();
        slider.valueFormat = "money";
        slider.multiplyBy = 1000;
        slider.setup();
        // The default 5 times multiplyBy 1000 gives 5000, shown with a dollar sign and a thousands
        // separator.
        Assert.Equal("$5,000", text("SliderValue"));
        Assert.Equal(5000, slider.getValue());
    }

    [Fact]
    public void checkBoxShowsTheDefaultAndEachTapFlipsIt()
    {
        loadControls();
        checkBox.setup();
        Assert.Equal("off", text("CheckBoxValue"));
        run("CheckBoxBackground");
        Assert.True(checkBox.getValue());
        Assert.True(active("CheckBoxMark"));
        Assert.Equal("on", text("CheckBoxValue"));
        run("CheckBoxBackground");
        Assert.False(checkBox.getValue());
        Assert.Equal("off", text("CheckBoxValue"));
    }

    [Fact]
    public void clickSoundPlaysWhenItsObjectIsTapped()
    {
        loadControls();
        Assert.Contains("audio: play click", run("SoundButton"));
    }

    [Fact]
    public void aTouchThatHitsNothingReportsNoObject()
    {
        // Screen point (5, 5) is near a corner with no control under it. Neither the global
        // clicked button nor the per-object touch query reports a hit.
        Program.touch(new Vector3(5, 5, 0), TouchPhase.Began);
        Assert.Null(InputManager.clickedButton);
        Assert.Null(InputManager.getTouch("Guns_PrevButton").clickedButton);
    }

    [Fact]
    public void draggingTheLookPadTurnsThePlayerUntilLetGo()
    {
        toCamera();
        touch("LookPad", TouchPhase.Began);
        Vector3 point = InputManager.uiCamera.WorldToScreenPoint(GameObject.Find("LookPad").transform.position);
        // Five moves, each 10 pixels right and 5 up from the start point, should turn the player
        // on both axes.
        for (int i = 1; i <= 5; i++)
        {
            Program.touch(point + new Vector3(10 * i, 5 * i, 0), TouchPhase.Moved);
        }
        Vector2 turned = player.Rotation.Get();
        Assert.True(turned.x > 0 && turned.y > 0);
        Program.touch(point + new Vector3(60, 30, 0), TouchPhase.Ended);
        turned = player.Rotation.Get();
        // After the finger lifts, a further second of engine time must leave the rotation
        // unchanged, so no turning continues on its own.
        Engine.run(1f);
        Assert.Equal(turned, player.Rotation.Get());
    }

    [Fact]
    public void nextAndPreviousBrowseTheGunsAndWrapAround()
    {
        // Stepping back from the starting gun lands on MP5 at index 2. The two Next taps that
        // follow reach M4A1 and then AK47.
        run("Guns_PrevButton");
        Assert.Equal("MP5", text("GunName"));
        Assert.True(active("MP5"));
        Assert.False(active("M4A1"));
        Assert.Equal(2, GameManager.instance.getSelectedGunIndex());
        Assert.Equal("MP5", GameManager.instance.getSelectedGunName());
        run("Guns_NextButton");
        Assert.Equal("M4A1", text("GunName"));
        run("Guns_NextButton");
        Assert.Equal("AK47", GameManager.instance.getSelectedGunName());
    }

    [Fact]
    public void useHidesTheGunsPageAndLoadsTheCameraScene()
    {
        MainMenuController.Pages pages = MenuController<MainMenuController>.instance.pages;
        string output = run("Guns_NextButton", "Guns_UseButton");
        Assert.False(pages.guns.activeSelf);
        Assert.True(pages.loading.activeSelf);
        // The analytics event and the loading line both carry the chosen gun's name, AK47 after
        // one Next.
        Assert.Contains("analytics: gun_selected_AK47", output);
        Assert.Contains("loading AK47", output);
        Assert.Equal("camera", scene);
    }

    [Fact]
    public void moreGamesAndSnipersShowTheMoreGamesPage()
    {
        run("Guns_MoreGamesButton");
        MainMenuController menu = MenuController<MainMenuController>.instance;
        Assert.False(menu.isSniper);
        Assert.False(menu.pages.guns.activeSelf);
        Assert.True(menu.pages.moreGames.activeSelf);

        // The guns scene is reloaded so the second half starts from the guns page again, not from
        // the more-games page.
        Engine.load(GameSettings.mainMenuSceneName);
        run("Guns_SnipersButton");
        Assert.True(MenuController<MainMenuController>.instance.isSniper);
        Assert.True(active("MoreGamesPage"));
    }

    [Fact]
    public void sniperGameLinkOpensItsMarketPage()
    {
        string output = run("Guns_SnipersButton", "More_SniperCamera3D");
        Assert.Contains("application: open url market://details?id=com.example.snipercamera3d", output);
        Assert.Contains("analytics: link_clicked_talvarel_snipercamera3d", output);
    }

    [Fact]
    public void cameraSceneLoadsTheGunUnderTheFpsCameraAndPlaysThePhoneCamera()
    {
        string output = run("Guns_NextButton", "Guns_UseButton");
        // The chosen gun is parented under the FPS camera, so it follows that camera.
        Assert.Equal(GameObject.Find("FPSCamera").transform, GameObject.Find("AK47").transform.parent);
        Assert.True(active("Player") && active("UI"));
        Assert.Contains("phone camera: playing", output);
    }

    [Fact]
    public void holdingAttackFiresButNotDuringAReloadAndZoomToggles()
    {
        toCamera();
        // Began and then Stationary stand for a held finger. Attack stays active until the touch
        // ends.
        touch("AttackButton", TouchPhase.Began);
        touch("AttackButton", TouchPhase.Stationary);
        Assert.True(player.Attack.Active);
        touch("AttackButton", TouchPhase.Ended);
        Assert.False(player.Attack.Active);

        touch("ReloadButton", TouchPhase.Began);
        // While Reload runs, a new attack press must not start Attack.
        touch("AttackButton", TouchPhase.Began);
        Assert.True(player.Reload.Active);
        Assert.False(player.Attack.Active);
        // The player stub gives Reload a one-second duration, so one second of engine time lets it
        // stop by itself.
        Engine.run(1f);
        Assert.False(player.Reload.Active);

        run("ZoomButton");
        Assert.True(player.Zoom.Active);
        run("ZoomButton");
        Assert.False(player.Zoom.Active);
    }

    [Fact]
    public void showHintPutsItsTextOnThePlayersHud()
    {
        toCamera();
        GameManager.showHint("Tap to fire");
        Assert.Contains("player HUD: Tap to fire", log.ToString());
    }

    [Fact]
    public void settingsPopupHidesTheUiAndClosesWithTheRatingDialog()
    {
        toCamera();
        run("SettingsButton");
        Assert.True(active("SettingsPopup"));
        Assert.False(active("UI"));
        // Closing the settings popup shows the rating dialog, but only while RateUsUtil.ratingDone
        // is false.
        Assert.Contains("store: rating dialog shown", close("SettingsPopup"));
    }

    [Fact]
    public void noRatingDialogOnceRatingIsDone()
    {
        RateUsUtil.ratingDone = true;
        toCamera();
        Assert.DoesNotContain("rating dialog", run("SettingsButton", "SettingsPopup_CloseButton"));
    }

    [Fact]
    public void weatherButtonsToggleTheirEffectOnOffAndOnAgain()
    {
        toCamera();
        // Rain and Snow are switched on one after the other. The toggles that follow show that
        // turning Rain off leaves Snow running.
        run("SettingsButton", "SettingsPopup_Rain", "SettingsPopup_Snow");
        Assert.True(active("Rain_WeatherEffect") && active("Snow_WeatherEffect"));
        Assert.True(selected("Rain"));
        run("SettingsPopup_Rain");
        Assert.False(active("Rain_WeatherEffect"));
        Assert.False(selected("Rain"));
        Assert.True(active("Snow_WeatherEffect"));
        run("SettingsPopup_Rain");
        Assert.True(active("Rain_WeatherEffect"));
        Assert.True(selected("Rain"));
    }

    [Fact]
    public void imageEffectButtonsToggleTheirComponentOnEveryCamera()
    {
        toCamera();
        run("SettingsButton", "SettingsPopup_Wiggle", "SettingsPopup_BlackAndWhite");
        // The effect components are added to and removed from both the FPS camera and the phone
        // camera, not just one.
        foreach (string camera in new[] { "FPSCamera", "PhoneCamera" })
        {
            Assert.NotNull(GameObject.Find(camera).GetComponent<MorePPEffects.Wiggle>());
            Assert.NotNull(GameObject.Find(camera).GetComponent<MorePPEffects.BlackAndWhite>());
        }
        Assert.True(selected("BlackAndWhite"));
        run("SettingsPopup_Wiggle");
        foreach (string camera in new[] { "FPSCamera", "PhoneCamera" })
        {
            Assert.Null(GameObject.Find(camera).GetComponent<MorePPEffects.Wiggle>());
            Assert.NotNull(GameObject.Find(camera).GetComponent<MorePPEffects.BlackAndWhite>());
        }
    }

    [Fact]
    public void soundButtonsToggleTheirAmbientSound()
    {
        toCamera();
        run("SettingsButton", "SettingsPopup_SoundWind");
        Assert.True(active("Wind_SoundEffect"));
        Assert.True(selected("SoundWind"));
        run("SettingsPopup_SoundWind");
        Assert.False(active("Wind_SoundEffect"));
    }

    [Fact]
    public void backToTheMenuReleasesTheCameraAndShowsTheChosenGun()
    {
        run("Guns_NextButton", "Guns_UseButton");
        log.GetStringBuilder().Clear();
        touch("OpenMainMenuButton", TouchPhase.Began);
        Assert.Contains("phone camera: stopped", log.ToString());
        Assert.True(active("LoadingPopup"));
        // The touch starts a loading popup. The scene is still the camera scene at 0.9 seconds and
        // the guns scene by 1.1 seconds, so the switch falls in between.
        Engine.run(0.9f);
        Assert.Equal("camera", scene);
        Engine.run(0.2f);
        Assert.Equal("guns", scene);
        // Another second lets the guns page come up showing the gun that was in use, not the first
        // gun.
        Engine.run(1f);
        Assert.Equal("AK47", text("GunName"));
        Assert.True(active("AK47"));
    }

    [Fact]
    public void sideButtonGroupsArePinnedToTheScreenEdges()
    {
        toCamera();
        // Both values equal half the width of a 1920 by 1080 screen when its height spans one
        // world unit, about 0.889. So each group sits on a screen edge.
        Assert.Equal(-1920f / 1080f / 2f, GameObject.Find("LeftButtons").transform.position.x, 3);
        Assert.Equal(1920f / 1080f / 2f, GameObject.Find("RightButtons").transform.position.x, 3);
    }

    [Fact]
    public void eachPhotoIsANewFile()
    {
        toCamera();
        // Two taps must log two different capture paths, and each file must exist on disk.
        string[] photos = paths(run("TakePhotoButton", "TakePhotoButton"), "screen captured to ");
        Assert.Equal(2, photos.Distinct().Count());
        Assert.All(photos, photo => Assert.True(File.Exists(photo)));
    }

    [Fact]
    public void lastImagePopupSharesTheLastPhotoAndClosesWithAnInterstitial()
    {
        toCamera();
        // The single capture path taken here is the one the share sheet must receive.
        string photo = paths(run("TakePhotoButton"), "screen captured to ").Single();
        run("LastImageButton");
        Assert.True(active("PhotoPopup"));
        Assert.False(active("UI"));
        Assert.Contains("share sheet: " + photo, run("PhotoPopup_ShareButton"));
        Assert.Contains("gallery: opened", run("PhotoPopup_GalleryButton"));
        Assert.Contains("ads: interstitial", close("PhotoPopup"));
    }

    [Fact]
    public void galleryButtonOpensTheGalleryHalfASecondLater()
    {
        toCamera();
        touch("GalleryButton", TouchPhase.Began);
        // Nothing has opened after 0.4 seconds, but something has by 0.6, so the gallery opens
        // about half a second after the tap.
        Engine.run(0.4f);
        Assert.DoesNotContain("gallery: opened", log.ToString());
        Engine.run(0.2f);
        Assert.Contains("gallery: opened", log.ToString());
    }

    [Fact]
    public void recordingStartsPausesResumesAndStopsInOrder()
    {
        toCamera();
        string output = run("VideoStartButton", "VideoPauseButton", "VideoResumeButton", "VideoStopButton");
        // Each entry is where that recorder line first appears in the output, or -1 if it is
        // missing. The first index must be at least 0, and each later one must be larger, so all
        // four appear in order.
        int[] order = new[] { "recording to", "paused", "resumed", "stopped" }.Select(s => output.IndexOf("screen recorder: " + s)).ToArray();
        Assert.True(order[0] >= 0 && order[0] < order[1] && order[1] < order[2] && order[2] < order[3]);
    }

    [Fact]
    public void lastVideoPopupPlaysAndSharesTheNewestRecording()
    {
        toCamera();
        // A first recording is made and discarded so the popup has an older file it must not pick.
        // Only the second recording's path is kept.
        run("VideoStartButton", "VideoStopButton");
        string video = paths(run("VideoStartButton", "VideoStopButton"), "screen recorder: recording to ").Single();
        run("LastVideoButton");
        Assert.True(active("VideoPopup"));
        Assert.Contains("video player: playing " + video, run("VideoPopup_PlayButton"));
        Assert.Contains("share sheet: " + video, run("VideoPopup_ShareButton"));
        Assert.Contains("gallery: opened", run("VideoPopup_GalleryButton"));
        Assert.Contains("ads: interstitial", close("VideoPopup"));
    }
}
