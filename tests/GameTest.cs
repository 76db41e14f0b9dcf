using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state (score, summoning points, the chosen spell, pause and game over).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene and builds the few objects its job needs, as a scene would.</summary>
public abstract class GameTest
{
    protected const float Frame = 1 / 60f;

    protected GameTest()
    {
        Engine.Reset();
        Random.InitState(7);
        characterController.playerScore = characterController.summoningPoints = characterController.abilityType = 0;
        pauseMenu.isPaused = Countdown.isGameOver = false;
        extraPointChallenges.carsBroken = extraPointChallenges.treesBroken = extraPointChallenges.housesBroken = 0;
        AudioListener.volume = 1;
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.transform.localPosition = new Vector3(x, y);
        return made;
    }

    protected static T Add<T>(GameObject to, params (string field, object value)[] fields) where T : Component
    {
        T part = to.AddComponent<T>();
        foreach ((string field, object value) in fields) Engine.Set(part, field, value);
        return part;
    }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < System.Math.Max(1, System.Math.Round(seconds / Frame)); i++) Engine.Run(Frame);
    }

    /// <summary>A key held for one frame, then let go.</summary>
    protected static void Press(KeyCode key)
    {
        Engine.Press(key);
        Engine.Run(Frame);
        Engine.Release(key);
        Engine.Run(Frame);
    }

    protected static GameObject Camera(GameObject parent = null)
    {
        GameObject camera = Make("Main Camera", 0, 0, parent);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        return camera;
    }

    protected static Button Button(string name)
    {
        GameObject made = Make(name);
        return Add<Button>(made, ("image", made.AddComponent<Image>()));
    }

    /// <summary>Equal within the float error that turns and glides gather over many frames.</summary>
    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.01f, $"expected {expected}, got {actual}");
    }

    /// <summary>The Lightning spell's prefab: its controller, its two children and a trigger.</summary>
    protected static GameObject LightningPrefab()
    {
        GameObject bolt = Engine.Asset(Make("Lightning"));
        bolt.tag = "Lighting";
        Add<LightningEffectController>(bolt, ("LightningDuration", 0.3f));
        Make("Bolt", 0, 0, bolt);
        Make("Black trace", 0, 0, bolt);
        Add<CircleCollider2D>(bolt, ("isTrigger", true));
        return bolt;
    }
}
