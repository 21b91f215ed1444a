// Stand-in for the Unity engine: objects, components, their lifecycle, frames and scenes.
// Plain: only what the game's scripts and the host call. One static world; the host drives it
// with Engine.Frame or Engine.Run and builds each scene's objects in a registered builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Unity makes a destroyed object compare equal to null. No such operator exists here, so
        /// only this flag marks a destroyed object.
        /// </summary>
        internal bool destroyed;

        /// <summary>
        /// Only GameObjects are copied; for any other original the as cast gives null. Unity also
        /// accepts a component, clones its whole object and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)Engine.Copy(original as GameObject, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Engine.Copy(original as GameObject, null, position, rotation);
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)(Object)Engine.Copy(original as GameObject, parent);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroys.Add((obj, Engine.now + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal bool asset;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
                AddComponent(type);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // No OnEnable or OnDisable runs when the active state changes, unlike Unity.
            if (value) Engine.Awaken(this);
            else Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        internal Component Attach(Component component)
        {
            component.go = this;
            components.Add(component);
            return component;
        }

        public Component AddComponent(Type type)
        {
            var component = Attach((Component)Activator.CreateInstance(type));
            if (component is MonoBehaviour) Engine.Awaken(this);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && !o.asset && !o.destroyed && o.activeInHierarchy);
        }

        /// <summary>Calls the named method, private ones too, on every behaviour of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no behaviour has is skipped silently, whereas Unity's default
            // RequireReceiver option logs an error.
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public string tag => go.tag;
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.now + time });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var routine = (IEnumerator)Engine.Call(this, methodName, null);
            var coroutine = new Coroutine { owner = this, routine = routine, method = methodName };
            Engine.coroutines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }

        public void StopCoroutine(string methodName)
        {
            Engine.coroutines.RemoveAll(c => c.owner == this && c.method == methodName);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal long lastFrame;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public class Transform : Component
    {
        Vector3 local, euler;
        Vector3 scale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get => local; set => local = value; }
        public Vector3 position
        {
            // Only the parents' positions are added here; Unity also applies the parents' rotation
            // and scale.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }
        public Vector3 localScale { get => scale; set => scale = value; }
        public Vector3 eulerAngles { get => euler; set => euler = value; }
        public Quaternion rotation { get => Quaternion.Euler(euler); set => euler = value.eulerAngles; }
        public Vector3 forward
        {
            get
            {
                double x = euler.x * Math.PI / 180, y = euler.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }

        /// <summary>Setting the parent keeps the world position, as in Unity.</summary>
        public Transform parent
        {
            get => parentTransform;
            set { var world = position; SetParent(value); position = world; }
        }

        internal void SetParent(Transform value)
        {
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
        }

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    /// <summary>
    /// The host's entry: it registers scene builders, advances frames and resets the world.
    /// </summary>
    public static class Engine
    {
        internal class Pending { internal MonoBehaviour owner; internal string method; internal double due; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static double now;
        internal static string pendingScene;
        static long frame;
        static bool building;

        /// <summary>Builders that create a scene's objects, as Unity would load them from the scene file.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The name of the scene loaded last.</summary>
        public static string sceneName;

        public static void Reset()
        {
            objects.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear();
            Resources.assets.Clear();
            PlayerPrefs.DeleteAll();
            now = 0; frame = 0; pendingScene = null; sceneName = null;
            Input.mouseDown = Input.mouseUp = false;
        }

        /// <summary>Runs build with Awake held back, then wakes what it made, as a scene loads.</summary>
        public static void Build(Action build)
        {
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var o in objects.ToList()) Awaken(o);
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (int n = (int)Math.Round(seconds / deltaTime); n > 0; n--) Frame(deltaTime);
        }

        /// <summary>
        /// Only Start, Update, Invoke, coroutines and delayed destroys run each frame; Unity's
        /// FixedUpdate and LateUpdate are never called here.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            frame++;
            Time.deltaTime = deltaTime;
            now += deltaTime;
            var live = objects.Where(o => !o.asset && o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
            foreach (var b in live)
                if (!b.started && Alive(b)) { b.started = true; Call(b, "Start", null); }
            foreach (var b in live)
                if (b.started && Alive(b)) Call(b, "Update", null);
            Pending due;
            while ((due = invokes.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).FirstOrDefault()) != null)
            {
                invokes.Remove(due);
                Call(due.owner, due.method, null);
            }
            foreach (var c in coroutines.ToList())
            {
                if (!coroutines.Contains(c) || c.lastFrame == frame) continue;
                var wait = c.routine.Current;
                // Any other yield, including a Coroutine from StartCoroutine, resumes on the next
                // frame. Unity instead waits for a yielded coroutine to finish.
                if (wait is WaitUntil until ? until.predicate() : !(wait is WaitForSeconds) || now + 1e-6 >= c.resumeAt)
                    Step(c);
            }
            foreach (var d in destroys.Where(d => d.due <= now + 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            Input.mouseDown = Input.mouseUp = false;
            if (pendingScene != null)
            {
                foreach (var o in objects.Where(o => !o.asset).ToList()) DestroyNow(o);
                sceneName = pendingScene;
                pendingScene = null;
                if (scenes.TryGetValue(sceneName, out var builder)) Build(builder);
            }
        }

        static bool Alive(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        internal static void Step(Coroutine c)
        {
            c.lastFrame = frame;
            if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
            if (c.routine.Current is WaitForSeconds wait) c.resumeAt = now + wait.seconds;
        }

        internal static void Awaken(GameObject o)
        {
            if (building || o.destroyed || !o.activeInHierarchy) return;
            foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            foreach (var child in o.transform.children.ToList()) Awaken(child.gameObject);
        }

        /// <summary>
        /// OnDestroy is not called here, unlike Unity.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component component)
            {
                component.go.components.Remove(component);
                invokes.RemoveAll(i => i.owner == component);
                coroutines.RemoveAll(c => c.owner == component);
                return;
            }
            if (!(obj is GameObject o)) return;
            foreach (var child in o.transform.children.ToList()) DestroyNow(child.gameObject);
            o.transform.SetParent(null);
            objects.Remove(o);
            invokes.RemoveAll(i => i.owner.go == o);
            coroutines.RemoveAll(c => c.owner.go == o);
        }

        /// <summary>Marks a registered prefab and its children as an asset, outside every scene.</summary>
        internal static void MakeAsset(GameObject o)
        {
            o.asset = true;
            objects.Remove(o);
            foreach (var child in o.transform.children) MakeAsset(child.gameObject);
        }

        /// <summary>Calls a method by name, private ones too, with value if it takes one argument.</summary>
        internal static object Call(MonoBehaviour target, string name, object value)
        {
            MethodInfo method = null;
            for (var type = target.GetType(); method == null && type != null; type = type.BaseType)
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderByDescending(m => m.GetParameters().Length == (value == null ? 0 : 1)).FirstOrDefault();
            if (method == null) return null;
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                // A script's exception propagates out and ends the host's frame, whereas Unity
                // logs it and goes on.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>
        /// Instantiate: a deep copy of the object, its children and components. Public and
        /// [SerializeField] fields are copied, arrays and lists into new ones, and references into
        /// the copied tree point at the copies.
        /// </summary>
        internal static GameObject Copy(GameObject original, Transform parent, Vector3? position = null, Quaternion? rotation = null)
        {
            var map = new Dictionary<object, object>();
            bool wasBuilding = building;
            building = true;
            var copy = Clone(original, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, map);
            building = wasBuilding;
            copy.transform.SetParent(parent);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Awaken(copy);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> map)
        {
            var copy = new GameObject(original.name + "(Clone)", original.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            if (original.transform is RectTransform rect) ((RectTransform)copy.transform).sizeDelta = rect.sizeDelta;
            foreach (var component in original.components.Skip(1))
                map[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType()));
            foreach (var child in original.transform.children)
                Clone(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly)
                        field.SetValue(to, CopyValue(field.GetValue(from), map));
        }

        static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int n = 0; n < array.Length; n++) copy.SetValue(CopyValue(array.GetValue(n), map), n);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            return value;
        }
    }
}
