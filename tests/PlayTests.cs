/*
 * Plays the game's menu, spell, HUD, countdown, challenge and pause scripts the way a level would.
 * It checks the static state they share (characterController's score, points and abilityType,
 * pauseMenu.isPaused, Countdown.isGameOver and the challenge counters), along with texts, colours
 * and scene names. GameTest resets that state before each test. Press holds a key for one frame
 * and releases it in the next, so each Press costs two frames.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void Menus_and_buttons_change_scenes()
    {
        GameObject menu = Make("Menu");
        GameObject pauseCanvas = Make("Pause");
        pauseMenu pause = Add<pauseMenu>(menu, ("pauseCanvas", pauseCanvas));
        MainMenuScript main = menu.AddComponent<MainMenuScript>();
        mainMenu other = menu.AddComponent<mainMenu>();
        gameOver over = menu.AddComponent<gameOver>();
        Credits credits = menu.AddComponent<Credits>();
        // pauseGame runs first so that mainMenu has a paused clock to undo. The load restores
        // timeScale 1 and isPaused false and destroys the old scene's menu.
        pause.pauseGame();

        pause.mainMenu();
        Assert.True(menu == null);
        Assert.Equal((1f, false, "MainMenu"), (Time.timeScale, pauseMenu.isPaused, SceneManager.GetActiveScene().name));
        // Each button method is called directly, though menu was destroyed by the load above, and
        // the active scene's name is checked after every call.
        foreach ((UnityEngine.Events.UnityAction click, string scene) in new (UnityEngine.Events.UnityAction, string)[]
        {
            (main.loadlevel, "TutorialScene"), (main.Creditslevel, "Credits Menu"), (main.NextButton, "Demo Level"), (main.mainMenu, "MainMenu"),
            (other.demoLevel, "Demo Level"), (other.credits, "Credits"), (credits.CreditsButton, "MainMenu"), (over.Feedback, "FeedbackScene"), (over.mainMenu, "MainMenu"),
        })
        {
            click();
            Assert.Equal(scene, SceneManager.GetActiveScene().name);
        }
        // quit is cleared before each call, so each quit method has to set it on its own.
        foreach (UnityEngine.Events.UnityAction quit in new UnityEngine.Events.UnityAction[] { main.quitGame, other.quit, over.exitGame })
        {
            Engine.quit = false;
            quit();
            Assert.True(Engine.quit);
        }
    }

    /// <summary>
    /// Button order is Lightning, Fire, Earthquake, Meteorite. The unlock scores come from the
    /// arguments, and gameManager is the manager itself.
    /// </summary>
    static Button[] SpellButtons(GameObject manager, int fireScore, int earthquakeScore, int meteoriteScore)
    {
        Button[] buttons = { Button("Lightning"), Button("Fire"), Button("Earthquake"), Button("Meteorite") };
        Add<abilitySelect>(manager, ("gameManager", manager), ("lightningB", buttons[0]), ("fireB", buttons[1]), ("earthB", buttons[2]), ("meteorB", buttons[3]),
            ("scoreToUnlockFire", fireScore), ("scoreToUnlockEarthquake", earthquakeScore), ("scoreToUnlockMeteorite", meteoriteScore));
        return buttons;
    }

    [Fact]
    public void A_spell_is_chosen_by_key_or_button_when_its_price_and_unlock_score_are_met()
    {
        GameObject manager = Make("GameManager");
        Add<characterController>(manager, ("startingSummoningPoints", 100));
        Button[] buttons = SpellButtons(manager, 10, 20, 30);
        Engine.Run(Frame);
        Assert.Equal(1, characterController.abilityType);

        // The presses trace the numbering and the gates. Alpha2 is refused at score 0 (Fire
        // unlocks at 10) and again at 49 points, then gives 3 at 200 points, so Fire costs between
        // 50 and 200. Alpha3 then gives 4, Earthquake. Meteorite's button is refused at 200 points
        // and gives 2 at 500. At score 29, under Meteorite's 30, both its button and Alpha4 leave
        // Lightning chosen.
        Press(KeyCode.Alpha2);
        Assert.Equal(1, characterController.abilityType);
        characterController.playerScore = 30;
        characterController.summoningPoints = 49;
        Press(KeyCode.Alpha2);
        Assert.Equal(1, characterController.abilityType);
        characterController.summoningPoints = 200;
        Press(KeyCode.Alpha2);
        Assert.Equal(3, characterController.abilityType);
        Press(KeyCode.Alpha3);
        Assert.Equal(4, characterController.abilityType);
        buttons[3].onClick.Invoke();
        Assert.Equal(4, characterController.abilityType);
        characterController.summoningPoints = 500;
        buttons[3].onClick.Invoke();
        Assert.Equal(2, characterController.abilityType);
        buttons[0].onClick.Invoke();
        Assert.Equal(1, characterController.abilityType);
        characterController.playerScore = 29;
        buttons[3].onClick.Invoke();
        Press(KeyCode.Alpha4);
        Assert.Equal(1, characterController.abilityType);
    }

    [Fact]
    public void Fire1_casts_the_spell_at_the_mouse_pays_its_price_and_waits_out_the_cooldown()
    {
        Camera();
        GameObject manager = Make("GameManager");
        AudioSource audio = manager.AddComponent<AudioSource>();
        var thunder = new AudioClip { name = "thunder" };
        Add<characterController>(manager, ("lighting", LightningPrefab()), ("lightningCooldown", 1f), ("startingSummoningPoints", 100),
            ("passiveMana", 5), ("audioData", audio), ("lightningSound", thunder));
        // The cast lands at (1, 1, 0), the world point under this mouse position for a camera at
        // the origin. Three seconds of passiveMana 5 take 100 points to 110.
        Engine.mouse = new Vector3(1068, 648);
        Run(3);
        Assert.Equal(110, characterController.summoningPoints);

        // Two Fire1 presses fall in consecutive frames. The first casts and the second falls
        // inside the 1 s cooldown, so one clone exists, points drop from 110 to 85 (a price of 25)
        // and the thunder clip plays.
        Engine.Press(KeyCode.Mouse0);
        Engine.Run(Frame);
        Engine.Release(KeyCode.Mouse0);
        Engine.Press(KeyCode.Mouse0);
        Engine.Run(Frame);
        GameObject cast = Assert.Single(Engine.Objects(), o => o.name == "Lightning(Clone)");
        Assert.Equal(new Vector3(1, 1, 0), cast.transform.position);
        Assert.Equal((85, thunder), (characterController.summoningPoints, audio.lastPlayed));

        // A second later the cooldown is over and the next press casts again, leaving 65 points.
        Run(1);
        Press(KeyCode.Mouse0);
        Assert.Equal(65, characterController.summoningPoints);
        Run(1);
        // Presses while paused and then after game over cast nothing. Two more seconds leave the
        // points at 65, so the count stays at two clones.
        pauseMenu.isPaused = true;
        Press(KeyCode.Mouse0);
        pauseMenu.isPaused = false;
        Countdown.isGameOver = true;
        Press(KeyCode.Mouse0);
        Run(2);
        Assert.Equal(65, characterController.summoningPoints);
        Assert.Equal(2, Engine.Objects().Count(o => o.name == "Lightning(Clone)"));
    }

    [Fact]
    public void The_HUD_shows_score_points_the_chosen_spell_and_its_locks()
    {
        GameObject manager = Make("GameManager");
        Camera();
        // Fire unlocks at score 0 while Earthquake and Meteorite need 100. The 60 starting points
        // pay for Fire but not for the other two.
        Add<characterController>(manager, ("startingSummoningPoints", 60), ("fire", Engine.Asset(Make("Fire"))), ("audioData", Make("Speaker").AddComponent<AudioSource>()));
        Button[] buttons = SpellButtons(manager, 0, 100, 100);
        AudioClip[] clips = { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
        AudioSource audio = manager.AddComponent<AudioSource>();
        Add<abilitySound>(manager, ("lightning", clips[0]), ("meteorite", clips[1]), ("fire", clips[2]), ("earthquake", clips[3]));
        GameObject hud = Make("HUD");
        TextMeshProUGUI score = hud.AddComponent<TextMeshProUGUI>(), points = Make("Points").AddComponent<TextMeshProUGUI>();
        Add<ScoreText>(hud, ("scoreText", score), ("summomPointsText", points));
        Image[] locks = Enumerable.Range(0, 6).Select(i => Make("Lock").AddComponent<Image>()).ToArray();
        Color chosen = new Color(1, 1, 0);
        Add<abilityUISelection>(hud, ("abilitySelectManager", manager), ("lighting", buttons[0].gameObject), ("fire", buttons[1].gameObject),
            ("earthquake", buttons[2].gameObject), ("meteorite", buttons[3].gameObject), ("selctionColor", chosen), ("unselectColor", new Color(1, 1, 1)),
            ("fireLock", locks[0]), ("earthquakeLock", locks[1]), ("meteoriteLock", locks[2]),
            ("manaLockFire", locks[3]), ("manaLockEarthQuake", locks[4]), ("manaLockMeteorite", locks[5]));
        Engine.Run(Frame);
        Assert.Equal(("0", "60"), (score.text, points.text));
        // Lock order is fireLock, earthquakeLock, meteoriteLock, then the three mana locks. Only
        // Fire is unlocked and affordable, so only Fire's two locks are off, and Lightning starts
        // with the selection colour.
        Assert.Equal(new[] { false, true, true, false, true, true }, locks.Select(l => l.enabled));
        Assert.Equal(chosen, buttons[0].image.color);

        // Alpha2 moves the selection colour from the Lightning button to the Fire button. The
        // Fire1 press that follows plays Fire's clip on the manager's own AudioSource, not on
        // characterController's separate Speaker.
        Press(KeyCode.Alpha2);
        Engine.Press(KeyCode.Mouse0);
        Engine.Run(Frame);
        Assert.Equal(chosen, buttons[1].image.color);
        Assert.NotEqual(chosen, buttons[0].image.color);
        Assert.Equal(clips[2], audio.lastPlayed);
        // At score 100 and 500 points every lock turns off, and both texts follow the new values.
        characterController.playerScore = 100;
        characterController.summoningPoints = 500;
        Engine.Run(Frame);
        Assert.Equal(("100", "500"), (score.text, points.text));
        Assert.All(locks, l => Assert.False(l.enabled));
    }

    [Fact]
    public void The_countdown_shows_mm_ss_takes_extra_time_and_ends_in_the_game_over_screen()
    {
        GameObject manager = Make("GameManager");
        Add<extraPointChallenges>(manager, ("carsToBreakChallenge", 1), ("treesToBreakChallenge", 1), ("housesToBreakChallenge", 1));
        GameObject challenges = Make("Challenges");
        Add<challengesUI>(challenges, ("gameManager", manager), ("carChallengeText", Make("Cars").AddComponent<TextMeshProUGUI>()),
            ("treeChallengeText", Make("Trees").AddComponent<TextMeshProUGUI>()), ("houseChallengeText", Make("Houses").AddComponent<TextMeshProUGUI>()));
        GameObject canvas = Make("Game Over");
        TextMeshProUGUI result = Make("Result", 0, 0, canvas).AddComponent<TextMeshProUGUI>();
        Add<gameOver>(canvas, ("gameOverScore", result), ("gameOverObject", canvas));
        Add<PointRanking>(canvas, ("challengeUICanvas", challenges), ("cMin", 50), ("bMin", 100), ("aMin", 200), ("sMin", 300), ("cThresh", 9));
        canvas.SetActive(false);
        Text timer = Make("Timer").AddComponent<Text>();
        Countdown countdown = Add<Countdown>(manager, ("timeVal", 61f), ("CountPlaceholder", timer), ("gameOverCanvas", canvas));

        Engine.Run(Frame);
        // 61 s minus one frame, about 60.98, shows as 01:00, so the display drops the fraction
        // rather than rounding to 01:01.
        Assert.Equal("01:00", timer.text);
        // Adding 5 s and running one second leaves 61 + 5 - 1 - 1/60, about 64.98 s, shown as
        // 01:04.
        countdown.AddExtraTime(5);
        Run(1);
        Assert.Equal("01:04", timer.text);
        characterController.playerScore = 120;
        // 65.5 s is more than is left, so the clock ends at 00:00, sets isGameOver and shows the
        // hidden canvas. 120 points lies between bMin 100 and aMin 200, giving rank B.
        Run(65.5f);
        Assert.True(canvas.activeSelf);
        Assert.True(Countdown.isGameOver);
        Assert.Equal(("00:00", "You scored 120 Points!\nRank: B"), (timer.text, result.text));
    }

    [Fact]
    public void Challenges_reset_per_level_turn_green_count_once_and_set_the_rank()
    {
        // These are leftover counts from a previous level; the first assert shows they are back at
        // 0 once the scripts start.
        extraPointChallenges.carsBroken = extraPointChallenges.treesBroken = extraPointChallenges.housesBroken = 4;
        GameObject manager = Make("GameManager");
        Add<extraPointChallenges>(manager, ("carsToBreakChallenge", 2), ("treesToBreakChallenge", 1), ("housesToBreakChallenge", 1));
        var green = new Color32(0, 255, 0, 255);
        TextMeshProUGUI cars = Make("Cars").AddComponent<TextMeshProUGUI>();
        challengesUI ui = Add<challengesUI>(manager, ("gameManager", manager), ("green", green), ("carChallengeText", cars),
            ("treeChallengeText", Make("Trees").AddComponent<TextMeshProUGUI>()), ("houseChallengeText", Make("Houses").AddComponent<TextMeshProUGUI>()));
        PointRanking rank = Add<PointRanking>(manager, ("challengeUICanvas", manager), ("cMin", 50), ("bMin", 100), ("aMin", 200), ("sMin", 300),
            ("cThresh", 4), ("bThresh", 1), ("aThresh", 2), ("sThresh", 3));
        Engine.Run(Frame);
        // Text is count, four spaces, goal. With no challenge done, ranks follow the score floors:
        // under 50 is F, then C, B and A from 50, 100 and 200, and S from 300.
        Assert.Equal("0    2", cars.text);
        Assert.Equal(new[] { "F", "C", "B", "A", "S", "S" }, new[] { 49, 50, 100, 200, 300, 1000 }.Select(rank.ranking));

        // Three cars against a goal of 2 show as 2, turn the text green and count one completion.
        // With one done the rank is B even for 1000 points, while 49 stays F.
        extraPointChallenges.carsBroken = 3;
        Run(0.5f);
        Assert.Equal(("2    2", (Color)green, 1), (cars.text, cars.color, ui.getComplete()));
        Assert.Equal(("B", "F"), (rank.ranking(1000), rank.ranking(49)));
        // With all three done, getComplete gives 3 and the rank is S even at 50 points.
        extraPointChallenges.treesBroken = extraPointChallenges.housesBroken = 1;
        Engine.Run(Frame);
        Assert.Equal(("S", 3), (rank.ranking(50), ui.getComplete()));
        // After resetComplete the count stays at 0 although the goals are still met, so each
        // finished challenge is counted once.
        ui.resetComplete();
        Run(0.5f);
        Assert.Equal(0, ui.getComplete());
    }

    [Fact]
    public void Escape_pauses_and_resumes_the_clock_and_shows_the_pause_canvas()
    {
        GameObject canvas = Make("Pause");
        canvas.SetActive(false);
        GameObject manager = Make("GameManager");
        Add<pauseMenu>(manager, ("pauseCanvas", canvas));
        Countdown countdown = Add<Countdown>(manager, ("timeVal", 10f), ("CountPlaceholder", Make("Timer").AddComponent<Text>()));
        // Escape shows the hidden pause canvas, sets timeScale 0 and sets isPaused. The
        // countdown's timeVal then holds still through two seconds, since deltaTime is zero.
        Press(KeyCode.Escape);
        Assert.Equal((true, 0f, true), (canvas.activeSelf, Time.timeScale, pauseMenu.isPaused));
        float left = countdown.timeVal;
        Run(2);
        Assert.Equal(left, countdown.timeVal);

        // A second Escape undoes all three, and one second of play takes more than 0.9 s off the
        // clock.
        Press(KeyCode.Escape);
        Assert.Equal((false, 1f, false), (canvas.activeSelf, Time.timeScale, pauseMenu.isPaused));
        Run(1);
        Assert.True(countdown.timeVal < left - 0.9f);
    }
}
