/*
 * Exercises the scenery and spell-effect scripts inside a simulated engine that the tests advance
 * with Engine.Run and Run. The constructor builds the shared countdown, damage pop-up and
 * explosion templates used by damageDelt. Each test sets up objects, steps frames or seconds, and
 * asserts on the timeline that results. Scenery builds a breakable object, Spell places a tagged
 * trigger at it, and Count tallies spawned clones by name.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : GameTest
{
    readonly Countdown countdown;
    readonly GameObject popUp, boom;

    public SceneryTests()
    {
        // The countdown starts at 100 so the time-bonus test can subtract exact per-frame ticks
        // from a known value.
        countdown = Add<Countdown>(Make("GameManager"), ("timeVal", 100f), ("CountPlaceholder", Make("Timer").AddComponent<Text>()));
        // Pop-up and boom are kept as fields because Scenery hands them to every damageDelt, and
        // tests find their spawned copies by the "(Clone)" name.
        popUp = Engine.Asset(Make("Damage"));
        Add<damagePopUp>(popUp, ("damagePopup", Make("Text", 0, 0, popUp).AddComponent<TextMeshPro>()));
        boom = Engine.Asset(Make("Boom"));
        boom.AddComponent<ParticleSystem>();
        Engine.Asset(Make("Lightning hit"), "LightningEffect").AddComponent<SpriteRenderer>();
        Engine.Asset(Make("Burning"), "FireEffect").AddComponent<SpriteRenderer>();
    }

    /// <summary>
    /// The kind string is both the object's name and the damageDelt boolean switched on, such as
    /// isCar. The bonuses default to 5 time, 40 points and 30 summoning points, and each extra
    /// field is set after Add, so it overrides a default.
    /// </summary>
    GameObject Scenery(string kind, float x, float y, params (string, object)[] fields)
    {
        GameObject thing = Make(kind, x, y);
        thing.AddComponent<SpriteRenderer>();
        thing.AddComponent<CircleCollider2D>();
        Add<damageDelt>(thing, (kind, true), ("extraTimeToGive", 5), ("pointsToGive", 40), ("summoningPointsToGive", 30),
            ("damagePopUp", popUp.transform), ("boom", boom.GetComponent<ParticleSystem>()));
        foreach ((string field, object value) in fields) Engine.Set(thing.GetComponent<damageDelt>(), field, value);
        return thing;
    }

    /// <summary>
    /// The object's tag picks which damage applies. The trigger collider lets the scenery detect it
    /// without a physical push.
    /// </summary>
    static GameObject Spell(string tag, Vector3 at)
    {
        GameObject spell = Make(tag, at.x, at.y);
        spell.tag = tag;
        Add<CircleCollider2D>(spell, ("isTrigger", true));
        return spell;
    }

    /// <summary>
    /// Matches exact names, so "Lightning hit" and "Lightning hit(Clone)" are counted apart.
    /// </summary>
    static int Count(string name) { return Engine.Objects().Count(o => o.name == name); }

    [Fact]
    public void Two_lightning_strikes_wreck_a_car_for_score_points_a_challenge_and_time()
    {
        GameObject car = Scenery("isCar", 2, 1);
        GameObject lightning = LightningPrefab();
        Engine.Run(Frame);
        Object.Instantiate(lightning, car.transform.position, Quaternion.identity);
        Engine.Run(Frame);
        // The clone's text reads "50" while the template's stays null, so the damage text is
        // written only on the spawned copy.
        Assert.Equal("50", GameObject.Find("Damage(Clone)").GetComponentsInChildren<TextMeshPro>()[0].text);
        Assert.Null(popUp.GetComponentsInChildren<TextMeshPro>()[0].text);
        Assert.Equal(1, Count("Lightning hit(Clone)"));
        // One strike leaves the car standing, and no score is paid yet.
        Assert.Equal(0, characterController.playerScore);

        Object.Instantiate(lightning, car.transform.position, Quaternion.identity);
        Engine.Run(Frame);
        Assert.True(car == null);
        Assert.Equal((40, 30, 1), (characterController.playerScore, characterController.summoningPoints, extraPointChallenges.carsBroken));
        // Three frames have run since setup, each taking Frame off the timer, so 100 + 5 bonus - 3
        // × Frame is expected.
        Assert.Equal(105f - Frame * 3, countdown.timeVal, 3);
        Assert.Equal(new Vector3(2, 1, 0), GameObject.Find("Boom(Clone)").transform.position);
        // The hit effect from the first strike goes away along with the car.
        Assert.Equal(0, Count("Lightning hit(Clone)"));
    }

    [Fact]
    public void Each_spell_tag_deals_its_damage_and_anti_thunder_diverts_lightning()
    {
        GameObject tree = Scenery("isTree", 0, 0);
        GameObject house = Scenery("isHouse", 5, 0, ("earthquakeDamage", 100));
        // The shed is still destroyed by one meteorite with meteoriteDamge set to 0.
        GameObject shed = Scenery("isHouse", 0, 5, ("meteoriteDamge", 0));
        GameObject rod = Make("Rod", -5, -5);
        GameObject guarded = Scenery("isCar", 5, 5, ("hasAntiThunder", true), ("AntiThunderObj", rod));
        Engine.Run(Frame);

        Spell("Fire", tree.transform.position);
        Engine.Run(Frame);
        // The minus one skips the tree's own renderer, so exactly one burning child was added by
        // the first fire.
        Assert.Equal(1, tree.GetComponentsInChildren<SpriteRenderer>().Length - 1);
        Spell("Fire", tree.transform.position);
        Engine.Run(Frame);
        Assert.True(tree == null);

        Spell("Earthquake", house.transform.position);
        Engine.Run(Frame);
        // An earthquake first tilts the house by 6 degrees. It is destroyed only between 4.3 s and
        // 4.7 s later.
        Assert.Equal(6, house.transform.eulerAngles.z, 3);
        Run(4.3f);
        Assert.False(house == null);
        Run(0.4f);
        Assert.True(house == null);

        Spell("Meteorite", shed.transform.position);
        Engine.Run(Frame);
        Assert.True(shed == null);
        // The broken tree, house and shed give 1 tree, 2 houses and 0 cars, because the guarded
        // car below survives.
        Assert.Equal((1, 2, 0), (extraPointChallenges.treesBroken, extraPointChallenges.housesBroken, extraPointChallenges.carsBroken));

        LightningEffectController bolt = null;
        for (int strike = 0; strike < 3; strike++)
        {
            bolt = Object.Instantiate(LightningPrefab(), guarded.transform.position, Quaternion.identity).GetComponent<LightningEffectController>();
            Engine.Run(Frame);
        }
        Assert.False(guarded == null);
        // After the third strike the bolt sits within 0.15 of the rod instead of the car, scaled
        // to a third, with no damage and no black trace.
        Assert.True((bolt.transform.position - rod.transform.position).magnitude <= 0.15f);
        Assert.Equal((1 / 3f, 0f, false), (bolt.transform.localScale.x, bolt.DamageMultiplier, bolt.LeaveBlackTrace));
    }

    [Fact]
    public void A_collision_booms_scores_and_removes_and_a_click_removes_a_destroyable()
    {
        Camera();
        GameObject rock = Make("Rock", 3, 0);
        rock.AddComponent<CircleCollider2D>();
        Add<onObjectHit>(rock, ("pointsToGive", 15), ("boom", boom.GetComponent<ParticleSystem>()));
        GameObject crate = Make("Crate", 1, 1);
        crate.AddComponent<CircleCollider2D>();
        crate.AddComponent<Destroyable>();
        Engine.Run(Frame);
        Make("Ball", 2.2f, 0).AddComponent<CircleCollider2D>();
        Engine.Run(Frame);
        Assert.True(rock == null);
        Assert.Equal(15, characterController.playerScore);
        // The explosion appears at x 2.5, on the rock's side of the overlap, half a unit from its
        // centre, not at the ball.
        Assert.Equal(new Vector3(2.5f, 0, 0), GameObject.Find("Boom(Clone)").transform.position);

        // The first click is farther from the crate and misses. The second, nearer one destroys
        // it.
        Engine.mouse = new Vector3(1068 + 60, 648);
        Press(KeyCode.Mouse0);
        Assert.False(crate == null);
        Engine.mouse = new Vector3(1068 + 30, 648);
        Press(KeyCode.Mouse0);
        Assert.True(crate == null);
    }

    [Fact]
    public void Lightning_fire_and_pop_up_effects_flicker_and_end()
    {
        GameObject lightning = Make("Lightning");
        LightningEffectController controller = Add<LightningEffectController>(lightning, ("LightningDuration", 0.3f), ("LeaveBlackTrace", true));
        GameObject bolt = Make("Bolt", 0, 0, lightning), trace = Make("Trace", 0, 0, lightning);
        SpriteRenderer hit = Make("Hit").AddComponent<SpriteRenderer>();
        hit.gameObject.AddComponent<LightningHitEffect>();
        Color fire = new Color(1, 0.5f, 0), clear = new Color(1, 1, 1, 0);
        SpriteRenderer burning = Make("Burning").AddComponent<SpriteRenderer>();
        Add<fireEffect>(burning.gameObject, ("fireColor", fire), ("clearColor", clear), ("duration", 0.1f), ("amountOfTicks", 2));
        damagePopUp popUp = Add<damagePopUp>(Make("Pop"), ("damagePopup", Make("Text").AddComponent<TextMeshPro>()));
        popUp.setDamageText(30);

        Engine.Run(Frame);
        // After one frame the hit sprite is opaque and the fire shows its fire colour. Later steps
        // trace each effect's own timer.
        Assert.Equal((1f, fire), (hit.color.a, burning.color));
        Run(2 * Frame);
        Assert.Equal(0, hit.color.a);
        // With 2 ticks over 0.1 s each, the fire swaps between clear and fire colour every 0.1 s.
        Run(0.1f);
        Assert.Equal(clear, burning.color);
        Run(0.1f);
        Assert.True(hit == null);
        Assert.Equal(fire, burning.color);
        Run(0.1f);
        // The bolt child ends after its 0.3 s duration, but the trace stays while LeaveBlackTrace
        // is true.
        Assert.True(bolt == null);
        Assert.False(trace == null);
        Run(0.1f);
        Assert.True(popUp == null);
        Assert.Equal(clear, burning.color);
        // Turning the flag off makes the trace go on the next frame. The root object itself lasts
        // until the final 4.6 s run.
        controller.LeaveBlackTrace = false;
        Engine.Run(Frame);
        Assert.True(trace == null);
        Run(4.6f);
        Assert.True(lightning == null);
    }

    [Fact]
    public void A_meteorite_tints_the_screen_falls_for_5_s_then_leaves_a_crater_and_shakes_the_camera()
    {
        GameObject system = Make("Camera System");
        system.AddComponent<CameraMovementSystem>();
        AudioSource audio = Camera(system).GetComponent<AudioSource>();
        Image tint = Make("PostProcessingColor").AddComponent<Image>();
        GameObject crater = Engine.Asset(Make("Crater"));
        crater.AddComponent<MeteoriteCraterController>();
        Make("Dust", 0, 0, crater);
        AudioClip falling = new AudioClip(), impact = new AudioClip();
        GameObject meteorite = Make("Meteorite", 2, 2);
        Add<MeteoriteEffectController>(meteorite, ("Crater", crater), ("meteoriteFallingEffect", falling), ("onHitAudioEffect", impact));
        Make("Shadow", 0, 0, meteorite);
        GameObject rock = Make("Rock", 0, 3, meteorite);

        Engine.Run(Frame);
        // The falling clip plays on the first frame through the camera's AudioSource.
        Assert.Equal(falling, audio.lastPlayed);
        Run(3);
        // Three seconds in, the screen tint is red at partial alpha.
        Assert.Equal((255f, 0f), (tint.color.r, tint.color.g));
        Assert.InRange(tint.color.a, 0.2f, 0.5f);
        Run(2);
        Assert.True(rock == null);
        Assert.Equal(impact, audio.lastPlayed);
        Assert.Equal(new Vector3(2, 2, 0), GameObject.Find("Crater(Clone)").transform.position);
        // At the 5 s impact the rock child is gone, the impact clip plays, a crater is cloned at
        // the meteorite's spot and the camera is moved off the origin.
        Assert.NotEqual(Vector3.zero, audio.transform.position);
        Assert.NotNull(GameObject.Find("Dust"));
        Run(5.2f);
        Assert.Null(GameObject.Find("Dust"));
        // After 5.2 s more the crater's dust is gone, the camera is back at the origin and the
        // tint is clear again.
        Assert.Equal(Vector3.zero, audio.transform.position);
        Assert.Equal(0, tint.color.a);
    }

    [Fact]
    public void People_wander_within_bounds_and_feed_their_animator()
    {
        GameObject person = Make("Person", 3, 3);
        Animator animator = person.AddComponent<Animator>();
        Add<PeopleMovement>(person, ("moveSpeed", 4f), ("xBounds", 1f), ("yBounds", 1f));
        float moved = 0;
        // Over 1800 frames the person must stay within 1 unit of its start, with 0.05 slack on
        // each axis, and the animator floats must match its coordinates.
        for (int frame = 0; frame < 1800; frame++)
        {
            Engine.Run(Frame);
            Vector3 at = person.transform.position;
            Assert.InRange(at.x, 1.95f, 4.05f);
            Assert.InRange(at.y, 1.95f, 4.05f);
            Assert.Equal((at.x, at.y), (animator.GetFloat("MoveX"), animator.GetFloat("MoveY")));
            moved = System.Math.Max(moved, (at - new Vector3(3, 3)).magnitude);
        }
        // Reaching more than 0.9 from the start proves it actually wandered instead of standing
        // still.
        Assert.True(moved > 0.9f);
    }
}
