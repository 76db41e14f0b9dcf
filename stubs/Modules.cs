// A plain stand-in for the Unity engine (the host), not Unity: time, input, camera, 2D colliders,
// rendering, particles, audio and settings, with only the members that the game's scripts call.
// Nothing is drawn or heard: a component keeps what it would show or play, for the host to read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Alpha1, Alpha2, Alpha3, Alpha4, Escape, W, A, S, D, Mouse0, Mouse1 }

    // Down and Up hold for the one frame in which the key changed.
    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.mouse; } }
        public static bool GetKey(KeyCode key) { return Engine.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return Engine.up.Contains(KeyCode.Mouse0 + button); }
        public static bool GetButtonDown(string buttonName) { return buttonName == "Fire1" && GetMouseButtonDown(0); }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Engine.Objects().FirstOrDefault(o => o.tag == "MainCamera")?.GetComponent<Camera>(); } }

        // Orthographic: the screen's centre is the camera's position, and its height shows 10 units.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 10f / Engine.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Engine.width / 2f) * unit, centre.y + (position.y - Engine.height / 2f) * unit, centre.z + position.z);
        }
    }

    public enum CursorLockMode { None, Locked, Confined }
    public static class Cursor { public static CursorLockMode lockState; }
    public static class Physics { public static Vector3 gravity = new Vector3(0, -9.81f, 0); }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal float reach { get { return this is CircleCollider2D circle ? circle.radius : 0; } }

        public Vector2 ClosestPoint(Vector2 position)
        {
            Vector3 centre = transform.position, apart = (Vector3)position - centre;
            apart.z = 0;
            return apart.magnitude <= reach ? position : (Vector2)(centre + apart.normalized * reach);
        }
    }

    /// <summary>The one collider shape that the stand-in checks.</summary>
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public struct ContactPoint2D { public Vector2 point; }
    public class Collision2D { public ContactPoint2D[] contacts; }

    public class Sprite : Object { }
    public class Material : Object { public Vector2 mainTextureOffset; }
    public class Renderer : Component { public Material material; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = new Color(1, 1, 1); }
    public class SpriteMask : Behaviour { public Sprite sprite; }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
    }

    /// <summary>Draws nothing: the editor is not here.</summary>
    public static class Gizmos
    {
        public static Color color;
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }

    // Alive from its start until stopped, or, when it does not loop, until its duration has passed.
    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float duration = 5;
        [NonSerialized] float born;
        [NonSerialized] bool stopped;
        internal override void Added() { born = Engine.time; }
        public bool IsAlive(bool withChildren) { return !stopped && (loop || Engine.time - born < duration); }
        public void Stop(bool withChildren) { stopped = true; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>What it played last, for the host's screen.</summary>
        public AudioClip lastPlayed;
        public void Play() { lastPlayed = clip; }
        public void PlayOneShot(AudioClip oneShot) { lastPlayed = oneShot; }
    }

    public static class AudioListener { public static float volume = 1; }

    /// <summary>Kept for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out float value) ? value : defaultValue; }
    }

    public static class Application { public static void Quit() { Engine.quit = true; } }

    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            return Engine.resources.TryGetValue(path, out Object asset) ? asset as T : null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
