// A plain stand-in for the Unity engine (the host), not Unity: the object model that the game's
// scripts are built on (objects, components, behaviours, transforms), with only the members they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        [NonSerialized] internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        /// <summary>
        /// Compares references only, so a destroyed object's Equals(null) is false here. Unity's
        /// Equals uses the same destroyed-equals-null test as ==.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Copy(original, null, null, Quaternion.identity); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.Copy(original, parent, null, Quaternion.identity); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Engine.Copy(original, null, position, rotation); }

        public static void Destroy(Object obj, float t = 0)
        {
            if (obj != null) Engine.destroys.Add((obj, Engine.time + t));
        }

        public static T FindObjectOfType<T>()
        {
            return Engine.Objects().SelectMany(o => o.components.OfType<T>()).FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.objects.Add(this);
        }

        // Active, in the scene (not an asset), and under active parents.
        internal bool live { get { return !destroyed && activeSelf && !asset && (transform.parent == null || transform.parent.gameObject.live); } }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            c.Added();
            if (c is MonoBehaviour b) Engine.pending.Add(b);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = Activator.CreateInstance<T>();
            Attach(c);
            if (Engine.inFrame) Engine.Flush();
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// Walks every child whatever its active state. Unity's GetComponentsInChildren by default
        /// skips components on inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SetActive(bool value)
        {
            bool wasLive = live;
            activeSelf = value;
            if (wasLive || !live) return;
            Engine.pending.AddRange(GetComponentsInChildren<MonoBehaviour>());
            Engine.Flush();
        }

        public static GameObject Find(string name) { return Engine.Objects().FirstOrDefault(o => o.name == name); }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        internal virtual void Added() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field here, so turning it off or on sends no OnDisable or OnEnable, as Unity's
        /// enabled property does; running still reads it.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        // Live, enabled and not destroyed: it gets the engine's messages.
        internal bool running { get { return gameObject.live && enabled && !destroyed; } }

        // Runs at once up to the first yield; the engine resumes it in later frames.
        public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Send(this, methodName)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Repeat { owner = this, method = methodName, next = Engine.time + time, rate = repeatRate });
        }
    }

    public enum Space { World, Self }

    // Rotation and scale are not inherited: a child's world position is its parent's plus its own.
    public class Transform : Component
    {
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        // The host's part sets it; the child keeps its localPosition.
        public Transform parent
        {
            get { return parentTransform; }
            // Unity's parent setter keeps the world position and changes localPosition to match.
            // This one leaves localPosition as it is, so the world position jumps by the new
            // parent's position.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                if (value is null) return;
                value.children.Add(this);
                if (value.gameObject.asset) Engine.Asset(gameObject);
            }
        }

        public Vector3 position
        {
            get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

        public Transform GetChild(int index) { return children[index]; }

        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }

        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
        {
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;
        }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }
}
