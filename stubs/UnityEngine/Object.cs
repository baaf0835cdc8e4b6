// Stand-in for the Unity engine (Unity itself cannot be had here): objects and Unity's null,
// Instantiate and Destroy, components and the script life cycle. Written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // Unity's null: a destroyed object equals null and is false.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => (bool)a || (bool)b ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original, null);
            var t = copy is GameObject g ? g.transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Copies the hierarchy: new components, serialized fields copied, references inside the
        /// copy pointed at the copies. The copy keeps its local position under the parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>();
            var root = Copy(source, map);
            foreach (var pair in map)
            {
                if (!(pair.Key is Component)) continue;
                for (var t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(SerializeField)))
                            f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
            }
            root.transform.Attach(parent);
            root.name = source.name + "(Clone)";
            Engine.WakeAll(root);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelf = source.activeSelf;
            map[source] = copy;
            foreach (var c in source.components) map[c] = copy.Add(c.GetType());
            foreach (var child in source.transform.children) Copy(child.gameObject, map).transform.Attach(copy.transform);
            return copy;
        }

        static object Map(object value, Dictionary<object, object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Array a)
            {
                var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Map(a.GetValue(i), map), i);
                return n;
            }
            if (value is IList l && value.GetType().IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in l) n.Add(Map(item, map));
                return n;
            }
            return value;
        }

        /// <summary>
        /// Destroyed at the end of the frame, or t seconds of game time later.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.delayed.Add((obj, Time.time + t));

        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);

        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>
        /// Components of type T on active objects, in creation order.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// Activation wakes the hierarchy's scripts (Awake once, OnEnable); deactivation calls
        /// OnDisable and stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (!was && activeInHierarchy) Engine.WakeAll(this);
            if (was && !activeInHierarchy) foreach (var m in GetComponentsInChildren<MonoBehaviour>(true)) Engine.Sleep(m);
        }

        internal Component Add(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            if (c is Transform t)
            {
                // A RectTransform replaces the Transform, as in Unity.
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            var c = (T)Add(typeof(T));
            if (c is MonoBehaviour m) Engine.Wake(m);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary>
        /// This object's components and those of its active children (all children with includeInactive).
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            components.OfType<T>().Concat(transform.children.Where(c => includeInactive || c.gameObject.activeSelf)
                .SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public bool CompareTag(string t) => go.CompareTag(t);
        public T GetComponent<T>() => go.GetComponent<T>();
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool enabledSelf = true;

        /// <summary>
        /// A script being enabled or disabled gets OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get => enabledSelf;
            set
            {
                enabledSelf = value;
                if (this is MonoBehaviour m && value) Engine.Wake(m);
                else if (this is MonoBehaviour n) Engine.Sleep(n);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        static int count;
        internal readonly int id = count++;
        internal readonly int order;
        internal bool awoken, started, live;

        public MonoBehaviour()
        {
            order = GetType().GetCustomAttribute<DefaultExecutionOrder>()?.order ?? 0;
        }

        /// <summary>
        /// Runs the routine at once up to its first yield; it then resumes after Update each frame
        /// (yield null) or when a WaitForSeconds has passed in game time.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, it = routine });

        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
    }

    public class ScriptableObject : Object
    {
    }
}
