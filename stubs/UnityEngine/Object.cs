// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour). Not the engine: only what the game's scripts call, run by PlayerLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // A destroyed object compares equal to null and tests false, as in the engine.
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) =>
            !Alive(a) || !Alive(b) ? Alive(a) == Alive(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Clones the object with its children and its components' field values.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(original, null, map);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Object copy in map.Values)
            {
                if (copy is Component c && !(c is Transform))
                {
                    for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                        foreach (var f in t.GetFields(PlayerLoop.Fields | System.Reflection.BindingFlags.DeclaredOnly))
                            if (f.GetValue(c) is Object o && map.TryGetValue(o, out Object mapped))
                                f.SetValue(c, mapped);
                }
            }
            if (clone.activeInHierarchy)
                foreach (GameObject g in clone.SelfAndDescendants()) PlayerLoop.Activated(g);
            return clone;
        }

        private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            clone.activeSelfValue = original.activeSelf;
            map[original] = clone;
            map[original.transform] = clone.transform;
            clone.transform.SetParentRaw(parent);
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            foreach (Component c in original.components)
            {
                if (c is Transform) continue;
                var copy = (Component)c.MemberwiseClone();
                copy.gameObject = clone;
                copy.awoken = copy.started = false;
                if (copy is MonoBehaviour) ((MonoBehaviour)copy).coroutines = new List<Coroutine>();
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in original.transform.children.ToList())
                CloneTree(child.gameObject, clone.transform, map);
            return clone;
        }

        /// <summary>Removes the object at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (!Alive(obj)) return;
            PlayerLoop.timedDestroys.Add((obj, Time.time + t));
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        public string tag = "Untagged";
        public int layer;

        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => activeSelfValue;

        public bool activeInHierarchy =>
            !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            PlayerLoop.ChangeActive(this, () => activeSelfValue = value);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && !c.destroyed) return found;
            return default;
        }

        /// <summary>
        /// AddComponent itself calls no Awake or OnEnable here. Unity runs them before AddComponent
        /// returns when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            var c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// A tag that is not defined just gives false here. Unity reports an undefined tag as an
        /// error.
        /// </summary>
        public bool CompareTag(string value) => tag == value;

        /// <summary>Calls the method on every active behaviour here, with the value if it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.enabled || b.destroyed) continue;
                var m = PlayerLoop.FindMethod(b.GetType(), methodName, true);
                // A behaviour without the method is passed over, and no error comes if none has
                // it. With its default options, Unity reports a message that has no receiver as an
                // error.
                if (m != null) PlayerLoop.Call(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }

        public static GameObject Find(string name) =>
            PlayerLoop.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        internal IEnumerable<GameObject> SelfAndDescendants()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
                foreach (GameObject g in child.gameObject.SelfAndDescendants())
                    yield return g;
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string value) => gameObject.CompareTag(value);
    }

    /// <summary>Pose relative to the parent; no scale.</summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        /// <summary>Setting the parent keeps the world pose.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                PlayerLoop.ChangeActive(gameObject, () => SetParentRaw(value));
                position = p;
                rotation = r;
            }
        }

        internal void SetParentRaw(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d);
        }
    }

    public class Behaviour : Component
    {
        private bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value) return;
                enabledValue = value;
                if (awoken && gameObject.activeInHierarchy) PlayerLoop.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)PlayerLoop.FindMethod(GetType(), methodName, false).Invoke(this, null));

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList()) PlayerLoop.Stop(c);
        }

        /// <summary>Calls the named method after time seconds of game time.</summary>
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add((this, methodName, Time.time + time));

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int readyFrame;
        internal float resumeAt;
        internal bool atEndOfFrame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }
}
