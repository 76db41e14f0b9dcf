/*
 * Runs the camera, sound-setting, background and particle scripts through the host's frame loop
 * and checks what they leave on transforms, sliders, the mixer, PlayerPrefs and the listener. Each
 * test builds its objects with GameTest's Make and Add, which set fields by name. It then
 * alternates Run calls, key and pointer events and asserts, so their order is part of each case.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class CameraAndSettingsTests : GameTest
{
    [Fact]
    public void The_camera_pans_from_edge_panels_drags_with_the_right_button_keeps_bounds_shakes_and_turns_off()
    {
        GameObject system = Make("Camera System");
        // maxDistance (2, 2) bounds the camera to ±2 per axis: edge scrolling stops at x = 2 and
        // the long drag stops at x = -2.
        CameraMovementSystem cameraSystem = Add<CameraMovementSystem>(system, ("maxDistance", new Vector2(2, 2)), ("ScrollSpeed", 1f), ("dragSpeed", 1f));
        Transform camera = Camera(system).transform;
        CameraMoverPanel right = Add<CameraMoverPanel>(Make("Right edge", 0, 0, system), ("deltaChange", new Vector2(1, 0)));
        Engine.Run(Frame);
        right.OnPointerEnter(null);
        // ScrollSpeed 1 and deltaChange (1, 0) move the camera about one unit per second over the
        // panel. Two more seconds would reach 3, but the bound holds it at 2.
        Run(1);
        Assert.Equal(1, camera.position.x, 1);
        Run(2);
        Assert.Equal(2, camera.position.x, 3);
        right.OnPointerExit(null);
        Run(Frame);

        // Right-button drag starts with the press at (500, 500). The camera moves against the
        // mouse: a +100, -50 pixel move takes it from (2, 0) to (0, 1). The drag stops once the
        // button is up.
        Engine.mouse = new Vector3(500, 500);
        Engine.Press(KeyCode.Mouse1);
        Run(Frame);
        Engine.mouse = new Vector3(600, 450);
        Run(Frame);
        Assert.Equal(new Vector3(0, 1, 0), camera.position);
        Engine.mouse = new Vector3(900, 450);
        Run(Frame);
        Assert.Equal(new Vector3(-2, 1, 0), camera.position);
        Engine.Release(KeyCode.Mouse1);
        Run(Frame);
        Engine.mouse = new Vector3(0, 0);
        Run(Frame);
        Assert.Equal(new Vector3(-2, 1, 0), camera.position);

        // The shake moves the camera for its 0.5 s and then returns it exactly to (-2, 1, 0).
        cameraSystem.ShakeCamera(0.5f);
        Run(Frame);
        Assert.NotEqual(new Vector3(-2, 1, 0), camera.position);
        Run(0.5f);
        Assert.Equal(new Vector3(-2, 1, 0), camera.position);
        // After SetActive(false) on the system, an entered edge panel no longer moves the camera.
        cameraSystem.SetActive(false);
        right.OnPointerEnter(null);
        Run(0.5f);
        Assert.Equal(new Vector3(-2, 1, 0), camera.position);
    }

    [Fact]
    public void WASD_glides_the_camera_and_the_demo_camera_orbits_its_centre()
    {
        GameObject rig = Make("Rig");
        WASDCameraMovement wasd = Add<WASDCameraMovement>(rig, ("cameraSpeed", 1f));
        GameObject orbiter = Make("Orbiter");
        orbiter.transform.position = new Vector3(0, 0, -10);
        Add<CFX_Demo_RotateCamera>(orbiter, ("speed", 90f), ("rotationCenter", Make("Centre").transform));
        Engine.Press(KeyCode.W);
        Run(1);
        // After one second with W held, the rig reports isWASDMoving. The orbiter, at speed 90,
        // has made a quarter turn about the centre, from (0, 0, -10) to (-10, 0, 0).
        Assert.True(wasd.isWASDMoving);
        Near(new Vector3(-10, 0, 0), orbiter.transform.position);
        Engine.Release(KeyCode.W);
        Engine.Press(KeyCode.D);
        Run(0.5f);
        Engine.Release(KeyCode.D);
        Run(3);
        Assert.False(wasd.isWASDMoving);
        Near(new Vector3(3, 6, -10), rig.transform.position);
    }

    [Fact]
    public void Sound_settings_move_the_mixer_the_saved_values_and_the_listener()
    {
        var mixer = new AudioMixer();
        Slider musicSlider = Make("Music").AddComponent<Slider>(), soundSlider = Make("Sounds").AddComponent<Slider>();
        music musicScript = Add<music>(musicSlider.gameObject, ("audioMixer", mixer), ("volumeSlider", musicSlider));
        musicSlider.onValueChanged.AddListener(musicScript.Volume);
        soundeffects sounds = Add<soundeffects>(soundSlider.gameObject, ("audioMixer", mixer), ("sfxSlider", soundSlider));
        soundSlider.onValueChanged.AddListener(sounds.HoldVolume);
        Engine.Run(Frame);
        Assert.Equal((1f, 1f), (musicSlider.value, soundSlider.value));

        // Each new value fires onValueChanged. The mixer levels fit 20·log10 of the value (0.1
        // gives -20, 0.01 gives -40), while PlayerPrefs keeps the raw 0.1 and 0.01.
        musicSlider.value = 0.1f;
        soundSlider.value = 0.01f;
        Assert.True(mixer.GetFloat("musicVolume", out float musicLevel));
        Assert.True(mixer.GetFloat("Sounds", out float soundLevel));
        Assert.Equal((-20f, -40f, 0.1f, 0.01f), (musicLevel, soundLevel, PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetFloat("Sounds")));
        musicScript.AdjustVolume();
        Assert.Equal(0.1f, AudioListener.volume);
        sounds.AdjustVolume();
        Assert.Equal(0.01f, AudioListener.volume);

        // Scripts started after those saves all open their sliders at 0.1, the saved musicVolume,
        // although SFX has just been saved as 0.3.
        Slider changer = Make("Changer").AddComponent<Slider>(), other = Make("Volume").AddComponent<Slider>(), again = Make("Music again").AddComponent<Slider>();
        soundChanger soundChanger = Add<soundChanger>(changer.gameObject, ("volumeSlider", changer));
        volume volumeScript = Add<volume>(other.gameObject, ("audioMixer", mixer), ("slider", other));
        Add<music>(again.gameObject, ("audioMixer", mixer), ("volumeSlider", again));
        PlayerPrefs.SetFloat("SFX", 0.3f);
        Engine.Run(Frame);
        Assert.Equal((0.1f, 0.1f, 0.1f), (changer.value, other.value, again.value));
        // These four calls leave the listener at 0.5, musicVolume saved as 1, SFX saved as 0.1 and
        // the mixer's SFX level at -20.
        changer.value = 0.5f;
        soundChanger.AdjustVolume();
        volumeScript.Volume(0.1f);
        volumeScript.HoldVolume(1);
        Assert.Equal((0.5f, 1f, 0.1f), (AudioListener.volume, PlayerPrefs.GetFloat("musicVolume"), PlayerPrefs.GetFloat("SFX")));
        Assert.True(mixer.GetFloat("SFX", out float effects));
        Assert.Equal(-20f, effects);

        GameObject menu = Make("Menu");
        AudioSource speaker = menu.AddComponent<AudioSource>();
        var click = new AudioClip();
        Add<Audio1>(menu, ("mysound", speaker), ("ClickFX", click)).ClickSound();
        Assert.Equal(click, speaker.lastPlayed);
        var pressed = new Sprite();
        Button button = Button("Play");
        Add<ChangeImage>(menu, ("newButton", pressed), ("button", button)).NewImage();
        Assert.Equal(pressed, button.image.sprite);
    }

    [Fact]
    public void The_background_scrolls_with_game_time()
    {
        var material = new Material();
        GameObject background = Make("Background");
        Add<MovingBackground>(background, ("Speed", 0.5f), ("Rend", Add<SpriteRenderer>(background, ("material", material))));
        Run(1);
        Assert.Equal(0.5f, material.mainTextureOffset.x, 3);
        // With timeScale 0 the stub's deltaTime is zero, so another second leaves the offset at
        // 0.5.
        Time.timeScale = 0;
        Run(1);
        Assert.Equal(0.5f, material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void Particle_helpers_end_stop_turn_and_move_their_effects()
    {
        GameObject burst = Make("Burst");
        Add<ParticleSystem>(burst, ("loop", false), ("duration", 1f));
        burst.AddComponent<CFX_AutoDestructShuriken>();
        GameObject flame = Make("Flame");
        ParticleSystem flameParticles = flame.AddComponent<ParticleSystem>();
        Add<CFX_AutoDestructShuriken>(flame, ("OnlyDeactivate", true));
        flame.AddComponent<CFX_AutoStopLoopedEffect>();
        CFX_Demo_Translate moving = Add<CFX_Demo_Translate>(flame, ("speed", 1f), ("rotation", Vector3.up));
        GameObject spinner = Make("Spinner");
        Add<CFX_AutoRotate>(spinner, ("rotation", new Vector3(0, 0, 90)));
        // min equals max, so the random direction is fixed at yaw 45. The spin adds 90 degrees
        // about z per second, giving (0, 45, 90) after one second.
        Add<CFX_Demo_RandomDir>(spinner, ("min", new Vector3(0, 45, 0)), ("max", new Vector3(0, 45, 0)));
        GameObject drifter = Make("Drifter");
        Add<CFX_Demo_RandomDirectionTranslate>(drifter, ("speed", 1f), ("gravity", true));

        Run(1);
        Near(new Vector3(0, 45, 90), spinner.transform.eulerAngles);
        Vector3 heading = flame.transform.rotation * Vector3.forward;
        Near(new Vector3(0, 0, -0.01f) + heading, flame.transform.position);
        Vector3 drift = drifter.transform.position;
        // Over one second the drifter's x stays 0 and y falls by Physics.gravity's 9.81. z comes
        // from the random direction and only has to lie within 0.01 to 1.
        Near(new Vector3(0, -9.81f, drift.z), drift);
        Assert.InRange(drift.z, 0.01f, 1f);
        Run(0.7f);
        // At 1.7 s the 1 s burst has been destroyed and so compares equal to null, while the
        // looping flame is still alive.
        Assert.True(burst == null);
        Assert.True(flameParticles.IsAlive(true));
        Run(1);
        // By 2.7 s the flame's system is stopped and its translate script disabled. Half a second
        // later, with OnlyDeactivate set, the object is inactive but not destroyed.
        Assert.False(flameParticles.IsAlive(true));
        Assert.False(moving.enabled);
        Run(0.5f);
        Assert.False(flame.activeSelf);
        Assert.False(flame == null);
    }
}
