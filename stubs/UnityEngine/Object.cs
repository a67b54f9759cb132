// Stand-in for the Unity engine, not the engine itself: objects, components, behaviours and
// transforms, with the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool Dead => false;

        static bool IsNull(Object o) => (object)o == null || o.Dead;

        /// <summary>A destroyed object equals null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame, or t seconds of scaled time later.</summary>
        public static void Destroy(Object target, float t = 0) => Engine.destroys.Add(((GameObject)target, Engine.now + t));

        /// <summary>
        /// A component passed here fails the GameObject cast in this stub, while Unity keeps the
        /// component's GameObject across loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).keep = true;

        /// <summary>A copy of the original's object, with its tag and components, at position.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            // Only the position is applied; the rotation argument is ignored here, while Unity
            // gives the clone that rotation.
            copy.transform.position = position;
            // Skipping the first component leaves out the Transform, and child objects are not
            // copied, unlike Unity, which clones the whole hierarchy. The shallow MemberwiseClone
            // also keeps references into the original, where Unity redirects those that point
            // within the copied hierarchy.
            foreach (Component component in source.components.Skip(1))
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour script)
                {
                    script.awoken = script.started = false;
                }
                copy.components.Add(clone);
            }
            Engine.Print(copy, "created");
            Engine.Activate(copy, true);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent(original.GetType());
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed, keep;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        internal override bool Dead => destroyed;

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            Engine.Set(ref active, value, this, value ? "shown" : "hidden");
            if (was != activeInHierarchy)
            {
                Engine.Activate(this, value);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>Calls the method on each component that has it, value converted as needed.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component component in components.ToList())
            {
                received |= Engine.Send(component, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// Matches the exact name only, unlike Unity, whose Find also takes a slash-separated path.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal override bool Dead => gameObject.destroyed;

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                bool was = isActiveAndEnabled;
                Engine.Set(ref isEnabled, value, gameObject, GetType().Name + " enabled = " + value);
                if (was != isActiveAndEnabled && this is MonoBehaviour script && script.awoken)
                {
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.coroutines.Add(coroutine);
            return Engine.Resume(coroutine);
        }

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));

        public void StopCoroutine(Coroutine routine) => routine.done = true;

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Send(this, methodName);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localEulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        /// <summary>The parent's position plus the local one: the stand-in has no rotated or
        /// scaled parents.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 forward
        {
            get
            {
                // Forward comes from yaw alone here, ignoring pitch and roll, while Unity's
                // forward follows the full rotation.
                double yaw = localEulerAngles.y * Math.PI / 180;
                return new Vector3((float)Math.Sin(yaw), 0, (float)Math.Cos(yaw));
            }
        }

        public void Rotate(Vector3 eulerAngles)
        {
            Vector3 sum = localEulerAngles + eulerAngles;
            localEulerAngles = new Vector3((sum.x % 360 + 360) % 360, (sum.y % 360 + 360) % 360, (sum.z % 360 + 360) % 360);
        }

        /// <summary>Turns the object so that its forward points at the target.</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double toDegrees = 180 / Math.PI;
            localEulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees),
                (float)(Math.Atan2(d.x, d.z) * toDegrees), 0);
        }
    }
}
