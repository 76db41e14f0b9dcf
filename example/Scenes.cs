// Plays the part of the Unity player: the scenes and prefabs that Unity would load from its scene
// and prefab files, built here as objects with the field values a scene file would hold. Art and
// sound are blank placeholders.
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

static class Scenes
{
    static readonly Sprite blank = new Sprite { name = "blank" };
    static readonly Color white = new Color(1, 1, 1), clear = new Color(1, 1, 1, 0);

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
    {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    static T Add<T>(GameObject to, params (string field, object value)[] fields) where T : Component
    {
        T part = to.AddComponent<T>();
        foreach ((string field, object value) in fields) Engine.Set(part, field, value);
        return part;
    }

    static GameObject Sprite(string name, Transform parent = null, float x = 0, float y = 0)
    {
        GameObject made = Make(name, parent, x, y);
        Add<SpriteRenderer>(made, ("sprite", blank));
        return made;
    }

    static Button MakeButton(string name, Transform parent, params UnityAction[] onClick)
    {
        GameObject made = Make(name, parent);
        Button button = Add<Button>(made, ("image", Add<Image>(made)));
        foreach (UnityAction call in onClick) button.onClick.AddListener(call);
        return button;
    }

    static T Text<T>(string name, Transform parent) where T : Component { return Make(name, parent).AddComponent<T>(); }

    static GameObject Prefab(string name, string tag = "Untagged", float radius = 0)
    {
        GameObject made = Engine.Asset(new GameObject(name) { tag = tag });
        if (radius > 0) Add<CircleCollider2D>(made, ("radius", radius), ("isTrigger", true));
        return made;
    }

    static ParticleSystem Particles(GameObject on, bool loop, float duration)
    {
        ParticleSystem particles = Add<ParticleSystem>(on, ("loop", loop), ("duration", duration));
        on.AddComponent<CFX_AutoDestructShuriken>();
        return particles;
    }

    public static void Register()
    {
        GameObject lightning = Prefab("Lightning", "Lighting", 0.5f);
        Add<LightningEffectController>(lightning, ("LightningDuration", 0.3f), ("LeaveBlackTrace", true));
        Sprite("Bolt", lightning.transform);
        Sprite("Black trace", lightning.transform);

        GameObject fire = Prefab("Fire", "Fire", 1);
        Particles(fire, true, 5);
        fire.AddComponent<CFX_AutoStopLoopedEffect>();

        GameObject earthquake = Prefab("Earthquake", "Earthquake", 3);
        Particles(earthquake, false, 5);

        GameObject crater = Prefab("Crater", "Meteorite", 2);
        crater.AddComponent<MeteoriteCraterController>();
        Sprite("Dust", crater.transform);
        GameObject meteorite = Prefab("Meteorite", "Untagged", 0.5f);
        Add<MeteoriteEffectController>(meteorite, ("Crater", crater), ("onHitAudioEffect", Clip("impact")), ("meteoriteFallingEffect", Clip("falling")));
        Sprite("Shadow", meteorite.transform);
        Sprite("Meteor", meteorite.transform, 0, 4);

        GameObject hit = Engine.Asset(Sprite("Lightning hit"), "LightningEffect");
        hit.AddComponent<LightningHitEffect>();
        GameObject burn = Engine.Asset(Sprite("Burning"), "FireEffect");
        Add<fireEffect>(burn, ("fireColor", new Color(1, 0.5f, 0)), ("clearColor", white), ("duration", 0.1f), ("amountOfTicks", 5));

        GameObject boom = Prefab("Boom");
        ParticleSystem boomParticles = Particles(boom, false, 1);
        GameObject popUp = Prefab("Damage");
        Add<damagePopUp>(popUp, ("damagePopup", popUp.AddComponent<TextMeshPro>()));

        Engine.Scene("MainMenu", () => MainMenu());
        Engine.Scene("TutorialScene", () => MakeButton("Next", null, Make("Menu").AddComponent<MainMenuScript>().NextButton));
        Engine.Scene("Credits Menu", () => MakeButton("Back", null, Make("Menu").AddComponent<Credits>().CreditsButton));
        Engine.Scene("Demo Level", () => DemoLevel(lightning, fire, earthquake, meteorite, boomParticles, popUp.transform));
    }

    static void MainMenu()
    {
        GameObject camera = Make("Main Camera", null, 0, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        GameObject menu = Make("Menu");
        MainMenuScript menuScript = menu.AddComponent<MainMenuScript>();
        Audio1 click = Add<Audio1>(menu, ("mysound", camera.AddComponent<AudioSource>()), ("ClickFX", Clip("click")));
        MakeButton("Play", null, click.ClickSound, menuScript.loadlevel);
        MakeButton("Credits", null, click.ClickSound, menuScript.Creditslevel);
        MakeButton("Quit", null, click.ClickSound, menuScript.quitGame);

        GameObject background = Sprite("Background");
        SpriteRenderer backgroundSprite = background.GetComponent<SpriteRenderer>();
        backgroundSprite.material = new Material { name = "background" };
        Add<MovingBackground>(background, ("Speed", 0.1f), ("Rend", backgroundSprite));

        var mixer = new AudioMixer { name = "Mixer" };
        Slider musicSlider = Text<Slider>("Music", null);
        musicSlider.onValueChanged.AddListener(Add<music>(musicSlider.gameObject, ("audioMixer", mixer), ("volumeSlider", musicSlider)).Volume);
        Slider soundSlider = Text<Slider>("Sounds", null);
        soundSlider.onValueChanged.AddListener(Add<soundeffects>(soundSlider.gameObject, ("audioMixer", mixer), ("sfxSlider", soundSlider)).HoldVolume);
    }

    static void DemoLevel(GameObject lightning, GameObject fire, GameObject earthquake, GameObject meteorite, ParticleSystem boom, Transform popUp)
    {
        GameObject cameraSystem = Make("Camera System");
        Add<CameraMovementSystem>(cameraSystem, ("maxDistance", new Vector2(8, 5)), ("ScrollSpeed", 2f));
        Add<WASDCameraMovement>(cameraSystem, ("cameraSpeed", 1f));
        GameObject camera = Make("Main Camera", cameraSystem.transform, 0, 0);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        Add<CameraMoverPanel>(Make("Left edge", cameraSystem.transform), ("deltaChange", new Vector2(-1, 0)));
        Add<CameraMoverPanel>(Make("Right edge", cameraSystem.transform), ("deltaChange", new Vector2(1, 0)));
        Add<CameraMoverPanel>(Make("Top edge", cameraSystem.transform), ("deltaChange", new Vector2(0, 1)));
        Add<CameraMoverPanel>(Make("Bottom edge", cameraSystem.transform), ("deltaChange", new Vector2(0, -1)));

        Transform hud = Make("HUD").transform;
        GameObject pauseCanvas = Make("Pause Menu");
        GameObject gameOverCanvas = Make("Game Over");
        GameObject manager = Make("GameManager");
        AudioSource managerAudio = manager.AddComponent<AudioSource>();
        Add<characterController>(manager, ("lighting", lightning), ("fire", fire), ("earthquake", earthquake), ("meteorite", meteorite),
            ("lightningCooldown", 0.5f), ("fireCoolDown", 1f), ("earthquakeCoolDown", 5f), ("meteoriteCoolDown", 6f),
            ("startingSummoningPoints", 100), ("passiveMana", 5), ("audioData", managerAudio),
            ("lightningSound", Clip("thunder")), ("fireSound", Clip("flames")), ("earthquakeSound", Clip("rumble")), ("meteoriteSound", Clip("whoosh")));
        Button[] spells = { MakeButton("Lightning", hud), MakeButton("Fire", hud), MakeButton("Earthquake", hud), MakeButton("Meteorite", hud) };
        Add<abilitySelect>(manager, ("gameManager", manager), ("lightningB", spells[0]), ("fireB", spells[1]), ("earthB", spells[2]), ("meteorB", spells[3]),
            ("scoreToUnlockFire", 50), ("scoreToUnlockEarthquake", 150), ("scoreToUnlockMeteorite", 300));
        Add<abilitySound>(manager, ("lightning", Clip("thunder")), ("fire", Clip("flames")), ("earthquake", Clip("rumble")), ("meteorite", Clip("whoosh")));
        Add<extraPointChallenges>(manager, ("carsToBreakChallenge", 1), ("treesToBreakChallenge", 2), ("housesToBreakChallenge", 1));
        Add<Countdown>(manager, ("timeVal", 60f), ("CountPlaceholder", Text<Text>("Timer", hud)), ("gameOverCanvas", gameOverCanvas));
        Add<pauseMenu>(manager, ("pauseCanvas", pauseCanvas));

        Add<ScoreText>(hud.gameObject, ("scoreText", Text<TextMeshProUGUI>("Score", hud)), ("summomPointsText", Text<TextMeshProUGUI>("Summoning Points", hud)));
        Image Lock(string name) { return Text<Image>(name, hud); }
        Add<abilityUISelection>(hud.gameObject, ("abilitySelectManager", manager), ("lighting", spells[0].gameObject), ("fire", spells[1].gameObject),
            ("earthquake", spells[2].gameObject), ("meteorite", spells[3].gameObject), ("selctionColor", new Color(1, 0.9f, 0.2f)), ("unselectColor", white),
            ("fireLock", Lock("Fire score lock")), ("earthquakeLock", Lock("Earthquake score lock")), ("meteoriteLock", Lock("Meteorite score lock")),
            ("manaLockFire", Lock("Fire points lock")), ("manaLockEarthQuake", Lock("Earthquake points lock")), ("manaLockMeteorite", Lock("Meteorite points lock")));
        GameObject challenges = Make("Challenges", hud);
        Add<challengesUI>(challenges, ("gameManager", manager), ("green", new Color32(0, 255, 0, 255)), ("carChallengeText", Text<TextMeshProUGUI>("Cars", challenges.transform)),
            ("treeChallengeText", Text<TextMeshProUGUI>("Trees", challenges.transform)), ("houseChallengeText", Text<TextMeshProUGUI>("Houses", challenges.transform)));
        Text<Image>("PostProcessingColor", hud).color = clear;

        pauseMenu pause = manager.GetComponent<pauseMenu>();
        MakeButton("Resume", pauseCanvas.transform, pause.resumeGame);
        MakeButton("Main menu", pauseCanvas.transform, pause.mainMenu);
        pauseCanvas.SetActive(false);
        gameOver over = Add<gameOver>(gameOverCanvas, ("gameOverScore", Text<TextMeshProUGUI>("Result", gameOverCanvas.transform)), ("gameOverObject", gameOverCanvas));
        Add<PointRanking>(gameOverCanvas, ("challengeUICanvas", challenges), ("sMin", 1000), ("aMin", 500), ("bMin", 200), ("cMin", 50),
            ("sThresh", 3), ("aThresh", 2), ("bThresh", 1), ("cThresh", 0));
        MakeButton("Main menu", gameOverCanvas.transform, over.mainMenu);
        MakeButton("Feedback", gameOverCanvas.transform, over.Feedback);
        MakeButton("Quit", gameOverCanvas.transform, over.exitGame);
        gameOverCanvas.SetActive(false);

        GameObject rod = Make("Lightning rod", null, -6, -4);
        void Scenery(string name, float x, float y, string kind, int points, GameObject antiThunder = null)
        {
            GameObject thing = Sprite(name, null, x, y);
            Add<CircleCollider2D>(thing, ("radius", 0.5f));
            Add<damageDelt>(thing, (kind, true), ("pointsToGive", points), ("summoningPointsToGive", points), ("extraTimeToGive", 5),
                ("damagePopUp", popUp), ("boom", boom), ("hasAntiThunder", antiThunder != null), ("AntiThunderObj", antiThunder));
        }
        Scenery("Car 1", 2, 1, "isCar", 50);
        Scenery("Car 2", -3, -1, "isCar", 50);
        Scenery("Tree 1", 4, -2, "isTree", 30);
        Scenery("Tree 2", -5, 2, "isTree", 30);
        Scenery("House 1", 0, 3, "isHouse", 100);
        Scenery("House 2", -2, -3, "isHouse", 100, rod);
        foreach ((string name, float x, float y) in new[] { ("Person 1", 1f, -1f), ("Person 2", -1f, 1f) })
        {
            GameObject person = Sprite(name, null, x, y);
            person.AddComponent<Animator>();
            Add<PeopleMovement>(person, ("moveSpeed", 1f), ("xBounds", 1f), ("yBounds", 1f));
        }
    }
}
