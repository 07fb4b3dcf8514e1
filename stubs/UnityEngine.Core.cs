// Stand-in for the Unity engine (a host program, not rebuilt): the object model the game's scripts
// run on. GameObjects, components, the active/enabled rules and the messages the engine sends.
// Host (UnityEngine.Host.cs) runs the frames. No rendering, physics solver or asset pipeline.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        internal virtual bool IsDestroyed => destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.IsDestroyed;
            bool bNull = ReferenceEquals(b, null) || b.IsDestroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsDestroyed;

        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        /// <summary>
        /// Returns the bare name, unlike Unity, whose ToString adds the type in parentheses, as in
        /// "Canvas (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name;

        internal Object ShallowCopy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => Copy(original, null, null, Quaternion.identity);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Copy(original, null, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            Copy(original, parent, position, rotation);

        static T Copy<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
        {
            // Only GameObjects can be copied in this stub. Unity also instantiates a component, by
            // copying its whole GameObject and returning the matching component, and other assets
            // such as ScriptableObjects, where this stub throws ArgumentException.
            if (!(original is GameObject source) || original == null)
                throw new ArgumentException("The Object you want to instantiate is null or not a GameObject.");
            GameObject copy = GameObject.CopyOf(source, parent);
            copy.name = source.name + "(Clone)";
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            copy.Activate();
            return copy as T;
        }

        /// <summary>
        /// Takes effect at once in this stub: OnDisable and OnDestroy run during the call, and the
        /// object compares equal to null right after. Unity instead delays the destruction until
        /// the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c && c != null)
            {
                if (c is Behaviour b) b.Disable();
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (obj != null) obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectOfType(typeof(T)) as T;

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Host.ActiveObjects())
                foreach (Component c in go.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) return c;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, persistent, asset;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            Host.roots.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public bool activeInHierarchy =>
            active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Compares names only, so a path such as "Canvas/Login" finds nothing here, unlike Unity,
        /// which walks a name containing '/' as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.ActiveObjects())
                if (go.name == name) return go;
            return null;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value)
            {
                Activate();
                return;
            }
            DisableBehaviours();
            Host.coroutines.RemoveAll(co => !co.owner.gameObject.activeInHierarchy);
        }

        // Wakes and enables every component that is now active, top down, as the engine does.
        internal void Activate()
        {
            foreach (GameObject go in Hierarchy())
                foreach (Component c in go.components.ToArray())
                    c.Wake();
        }

        void DisableBehaviours()
        {
            foreach (GameObject go in Hierarchy())
                foreach (Component c in go.components.ToArray())
                    if (c is Behaviour b) b.Disable();
        }

        internal IEnumerable<GameObject> Hierarchy()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
                foreach (GameObject go in child.gameObject.Hierarchy())
                    yield return go;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.gameObject = this;
            if ((c is UI.Graphic || c is UI.Button || c is RectTransform) && !(transform is RectTransform))
                transform.ReplaceWith(new RectTransform { gameObject = this });
            if (c is RectTransform) return transform as T;
            components.Add(c);
            c.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in Hierarchy())
            {
                if (!go.activeInHierarchy) continue;
                T found = go.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                Host.Send(c, methodName, value);
        }

        internal static GameObject CopyOf(GameObject source, Transform parent)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            if (source.transform is RectTransform) go.transform.ReplaceWith(new RectTransform { gameObject = go });
            if (parent != null) go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            for (int i = 1; i < source.components.Count; i++)
            {
                // Copies every field, private ones included, and keeps references to the source's
                // own objects. Unity copies only serialized fields (public or marked
                // SerializeField), leaves the rest at their initial values, and redirects
                // references inside the copied hierarchy to the new copies.
                var c = (Component)source.components[i].ShallowCopy();
                c.gameObject = go;
                c.awoken = false;
                if (c is Behaviour b) b.enabledState = false;
                if (c is MonoBehaviour m) m.started = false;
                go.components.Add(c);
            }
            foreach (Transform child in source.transform.children)
                CopyOf(child.gameObject, go.transform);
            return go;
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            DisableBehaviours();
            foreach (GameObject go in Hierarchy())
                foreach (Component c in go.components.ToArray())
                    Host.Send(c, "OnDestroy");
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Host.roots.Remove(this);
            foreach (GameObject go in Hierarchy())
                go.destroyed = true;
        }
    }

    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        internal override bool IsDestroyed => destroyed || gameObject == null;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Wake()
        {
            if (!gameObject.activeInHierarchy) return;
            if (!awoken)
            {
                awoken = true;
                Host.Send(this, "Awake");
            }
            if (this is Behaviour b && b.enabled && !b.enabledState && gameObject.activeInHierarchy)
            {
                b.enabledState = true;
                Host.Send(this, "OnEnable");
            }
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool enabledState;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (value) Wake();
                else Disable();
            }
        }

        public bool isActiveAndEnabled => isEnabled && gameObject.activeInHierarchy;

        internal void Disable()
        {
            if (!enabledState) return;
            enabledState = false;
            Host.Send(this, "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) =>
            Host.invokes.Add(new Host.PendingInvoke { owner = this, method = methodName, due = Host.now + time });

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done, endOfFrame;
        internal double resumeAt;
        internal int frame;
        internal Coroutine waitFor;
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (parentTransform != null) parentTransform.children.Remove(this);
            else Host.roots.Remove(gameObject);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            else Host.roots.Add(gameObject);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 TransformPoint(Vector3 point) => position + rotation * Vector3.Scale(lossyScale, point);

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(rotation) * (point - position);
            Vector3 s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        // A name, or a path of names separated by '/'; inactive children are found too.
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.Find(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public void LookAt(Transform target)
        {
            Vector3 direction = target.position - position;
            if (direction.sqrMagnitude > 0) rotation = Quaternion.LookRotation(direction, Vector3.up);
        }

        internal void ReplaceWith(Transform other)
        {
            other.parentTransform = parentTransform;
            other.children = children;
            other.localPosition = localPosition;
            other.localRotation = localRotation;
            other.localScale = localScale;
            foreach (Transform child in children) child.parentTransform = other;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(this)] = other;
            gameObject.components[0] = other;
        }
    }

    public class RectTransform : Transform { }
}
