/*
 * Builds each scene when Engine.load calls the builder that register stores under that scene's
 * name. Both builders begin with createCommon, which resets the shared cell counter and adds the
 * UI camera and sounds. They then create objects and hand references between components, as filled
 * inspector fields would. Buttons placed through the public button method take successive cells of
 * a 9 by 8 grid, while anchoredButtons put theirs in fixed rows beside a GameUIAnchor. Objects
 * created inactive are skipped when Engine.load wakes the new scene's components, and get no
 * raycast hits until something activates them.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the game's scenes from code, as the editor's scene files would: the objects, their
/// components and the fields set in the inspector. Each clickable object gets a box collider in a
/// cell of its own on the UI camera's view.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Created in this order as the children of Weapons, so an index into WeaponController.guns is
    /// an index into this array.
    /// </summary>
    public static readonly string[] gunNames = { "M4A1", "AK47", "MP5" };
    /// <summary>
    /// Keys for settings buttons: each becomes an object named SettingsPopup_KEY, and the sound
    /// keys get a Sound prefix first, so Rain here and Rain in sounds give two distinct names.
    /// </summary>
    static readonly string[] weathers = { "Rain", "Snow", "Sun", "Sand" };
    /// <summary>
    /// The same names, in the same order, as the components declared in MorePPEffects.
    /// </summary>
    static readonly string[] imageEffects = { "Wiggle", "NightVision", "Waves", "ThermalVision", "Sobel", "Shadows2D", "Scanner", "Ripple", "RadialBlur", "Posterization", "NormalMapDistortion", "Negative", "LowResolution", "Lens", "Laplacian", "Headache", "Emboss", "DuoTone", "Drunk", "Dreamy", "Colorization", "ColoredRays", "CircularBlur", "BleachBypass", "BlackAndRed", "BlackAndWhite", "Anaglyph3D" };
    static readonly string[] sounds = { "Wind", "Rain", "River", "Sea", "Nature", "Night", "Battle", "Horror" };

    /// <summary>
    /// Next free grid cell, shared by both builders and reset in createCommon, so each scene's grid
    /// starts again at the top-left cell.
    /// </summary>
    static int cell;

    public static void register()
    {
        Engine.scenes[GameSettings.mainMenuSceneName] = buildGuns;
        Engine.scenes[GameSettings.cameraSceneName] = buildCamera;
    }

    public static GameObject create(string name, Transform parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        // Passing false keeps the object out of Engine.activeObjects, so it gets no frames and no
        // raycast hits until it is activated.
        gameObject.SetActive(active);
        return gameObject;
    }

    public static GameObject button(string name, Transform parent)
    {
        // Nine columns 0.16 apart and eight rows 0.12 apart, relative to the parent: cell 0 is
        // (-0.64, 0.42), and cell 10 is column 1, row 1, giving (-0.48, 0.30). From cell 72 the
        // rows repeat, and buttons land on top of earlier cells.
        Vector3 position = new Vector3(-0.64f + 0.16f * (cell % 9), 0.42f - 0.12f * (cell / 9 % 8), 0);
        cell++;
        return button(name, parent, position);
    }

    static GameObject button(string name, Transform parent, Vector3 localPosition)
    {
        GameObject gameObject = create(name, parent);
        gameObject.transform.localPosition = localPosition;
        // A 0.14 by 0.1 box in a 0.16 by 0.12 cell leaves a 0.02 gap, so the boxes of neighbouring
        // cells never overlap.
        gameObject.AddComponent<BoxCollider>().size = new Vector3(0.14f, 0.1f, 0.1f);
        return gameObject;
    }

    // The UI camera (a view one unit high) with the input manager, and the sound effects: the
    // first objects of each scene, so that input is read ahead of the other scripts.
    public static void createCommon()
    {
        cell = 0;
        GameObject uiCamera = create("UICamera");
        // Ten units in front of the buttons at z 0, so rays cast from the camera along +z reach
        // their boxes.
        uiCamera.transform.position = new Vector3(0, 0, -10);
        uiCamera.AddComponent<Camera>().orthographicSize = 0.5f;
        uiCamera.AddComponent<InputManager>();

        // Inside this method, this local hides the static sounds array.
        GameObject sounds = create("SoundEffects");
        sounds.AddComponent<AudioSource>();
        SoundEffects soundEffects = sounds.AddComponent<SoundEffects>();
        soundEffects.button1 = clip("button1");
        soundEffects.button2 = clip("button2");
        soundEffects.button3 = clip("button3");
        soundEffects.button4 = clip("button4");
        soundEffects.button5 = clip("button5");
        soundEffects.photo = clip("photo");
    }

    public static AudioClip clip(string name)
    {
        return new AudioClip { name = name };
    }

    static void buildGuns()
    {
        createCommon();
        GameObject weapons = create("Weapons");
        WeaponController weaponController = weapons.AddComponent<WeaponController>();
        weaponController.guns = Array.ConvertAll(gunNames, name => create(name, weapons.transform));

        GameObject menu = create("MainMenu");
        MainMenuController controller = menu.AddComponent<MainMenuController>();
        controller.weaponController = weaponController;
        controller.pages.guns = create("GunsPage", menu.transform);
        // The other pages start inactive, so More_SniperCamera3D cannot be touched until the
        // more-games page is activated.
        controller.pages.moreGames = create("MoreGamesPage", menu.transform, false);
        controller.pages.loading = create("LoadingPage", menu.transform, false);
        menu.AddComponent<GunsPageScript>().gunNames = new[] { create("GunName", controller.pages.guns.transform).AddComponent<TextMesh>() };

        // These five take cells 0 to 4, and More_SniperCamera3D then takes cell 5.
        foreach (string name in new[] { "Guns_PrevButton", "Guns_NextButton", "Guns_UseButton", "Guns_MoreGamesButton", "Guns_SnipersButton" })
        {
            button(name, controller.pages.guns.transform);
        }
        button("More_SniperCamera3D", controller.pages.moreGames.transform);
    }

    static void buildCamera()
    {
        createCommon();
        GameUIController controller = create("GameUIController").AddComponent<GameUIController>();
        // The UI and every popup below start inactive, so their scripts are not awoken by the
        // load.
        GameObject ui = controller.ui = create("UI", null, false);
        ui.AddComponent<GameUIScript>();
        ui.AddComponent<GamePlayEventHandler>();
        anchoredButtons(ui.transform, true, "SettingsButton", "OpenMainMenuButton", "GalleryButton", "LastImageButton", "LastVideoButton");
        anchoredButtons(ui.transform, false, "AttackButton", "ReloadButton", "ZoomButton", "TakePhotoButton", "VideoStartButton", "VideoStopButton", "VideoPauseButton", "VideoResumeButton");
        // LookPad takes cell 0. The photo popup's three buttons then take 1 to 3, the video
        // popup's 4 to 7, the effect buttons 8 to 46 and the settings close button 47, all within
        // the 72 cells.
        button("LookPad", ui.transform);

        controller.popups.screenshot = create("PhotoPopup", null, false);
        controller.popups.screenshot.AddComponent<PhotoPopupScript>();
        foreach (string name in new[] { "Share", "Gallery", "Close" })
        {
            button("PhotoPopup_" + name + "Button", controller.popups.screenshot.transform);
        }
        controller.popups.video = create("VideoPopup", null, false);
        controller.popups.video.AddComponent<VideoPupupScript>();
        foreach (string name in new[] { "Play", "Share", "Gallery", "Close" })
        {
            button("VideoPopup_" + name + "Button", controller.popups.video.transform);
        }

        controller.popups.settings = create("SettingsPopup", null, false);
        controller.popups.settings.AddComponent<SettingsPopupScript>();
        foreach (string key in weathers)
        {
            effectButton(key, controller.popups.settings.transform);
        }
        foreach (string key in imageEffects)
        {
            effectButton(key, controller.popups.settings.transform);
        }
        foreach (string key in sounds)
        {
            effectButton("Sound" + key, controller.popups.settings.transform);
        }
        button("SettingsPopup_CloseButton", controller.popups.settings.transform);
        controller.popups.loading = create("LoadingPopup", null, false);

        GameObject player = create("Player", null, false);
        // FPPlayer is set here, before the inactive player is ever awoken, because
        // PlayerScript.Awake hands it to GameManager.
        player.AddComponent<PlayerScript>().FPPlayer = player.AddComponent<vp_FPPlayerEventHandler>();
        GameObject fpsCamera = create("FPSCamera", player.transform);
        fpsCamera.AddComponent<Camera>();

        GameObject phoneCamera = create("PhoneCamera");
        phoneCamera.AddComponent<Camera>();
        GameObject phoneCameraQuad = create("PhoneCameraQuad", phoneCamera.transform);
        phoneCameraQuad.AddComponent<MeshRenderer>();
        phoneCameraQuad.AddComponent<WebCameraScript>();
        create("EffectsController").AddComponent<EffectsController>().cameras = new[] { fpsCamera, phoneCamera };

        create("PhotoController").AddComponent<PhotoController>();
        create("VideoRecordController").AddComponent<VideoRecordController>();

        GunCameraLoader loader = create("GunCameraLoader").AddComponent<GunCameraLoader>();
        loader.player = player;
        loader.fpsCamera = fpsCamera;
        loader.ui = ui;
    }

    // A column of buttons under a group pinned to the left or right screen edge.
    static void anchoredButtons(Transform parent, bool left, params string[] names)
    {
        GameObject group = create(left ? "LeftButtons" : "RightButtons", parent);
        GameUIAnchor anchor = group.AddComponent<GameUIAnchor>();
        anchor.left = left;
        anchor.right = !left;
        for (int i = 0; i < names.Length; i++)
        {
            // Rows are 0.12 apart starting at 0.42, and buttons sit 0.09 in from the anchored
            // group, so the right group's eight buttons reach y -0.42.
            button(names[i], group.transform, new Vector3(left ? 0.09f : -0.09f, 0.42f - 0.12f * i, 0));
        }
    }

    static void effectButton(string key, Transform parent)
    {
        GameObject gameObject = button("SettingsPopup_" + key, parent);
        gameObject.AddComponent<ButtonScript>();
        create("SelectedIcon", gameObject.transform);
        create("Background", gameObject.transform).AddComponent<MeshRenderer>();
    }
}
