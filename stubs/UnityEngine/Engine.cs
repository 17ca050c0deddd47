// Stand-in for the Unity engine: the player loop that runs the scripts' messages, invokes,
// coroutines, destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Action> later = new List<Action>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        internal static int frameCount;
        internal static int activeScene;
        static int sceneToLoad = -1;
        static AsyncOperation loading;

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float rate;
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
                if (found != null)
                {
                    break;
                }
            }
            methods[(type, name)] = found;
            return found;
        }

        static void Call(object target, MethodInfo method)
        {
            try
            {
                method.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        /// <summary>
        /// Sends an engine message, found by name on the most derived class that has it.
        /// </summary>
        internal static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = Find(mb.GetType(), message);
            if (m != null)
            {
                Call(mb, m);
            }
        }

        internal static void Attach(GameObject go, Component component)
        {
            component.gameObject = go;
            go.components.Add(component);
            if (component is MonoBehaviour mb)
            {
                behaviours.Add(mb);
            }
        }

        /// <summary>
        /// Awake and OnEnable for a component whose object is already active.
        /// </summary>
        internal static void Wake(Component component)
        {
            if (component is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Send(mb, "Awake");
                if (mb.enabled && !mb.destroyed)
                {
                    Send(mb, "OnEnable");
                }
            }
        }

        internal static void ChangeActive(GameObject go, bool active)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.destroyed)
                {
                    continue;
                }
                if (active)
                {
                    if (!mb.awoken)
                    {
                        mb.awoken = true;
                        Send(mb, "Awake");
                    }
                    if (mb.enabled && go.activeInHierarchy)
                    {
                        Send(mb, "OnEnable");
                    }
                }
                else if (mb.awoken && mb.enabled)
                {
                    Send(mb, "OnDisable");
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf && !child.destroyed)
                {
                    ChangeActive(child.gameObject, active);
                }
            }
        }

        /// <summary>
        /// As the engine's serializer does: null lists and arrays become empty, null strings "".
        /// </summary>
        internal static void SerializedDefaults(Component component)
        {
            foreach (FieldInfo f in SerializedFields(component.GetType()))
            {
                if (f.GetValue(component) != null)
                {
                    continue;
                }
                // A null field of a plain serializable class type is left null here, while Unity's
                // serializer fills it with a new instance.
                if (f.FieldType == typeof(string))
                {
                    f.SetValue(component, string.Empty);
                }
                else if (f.FieldType.IsArray)
                {
                    f.SetValue(component, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    f.SetValue(component, Activator.CreateInstance(f.FieldType));
                }
            }
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(flags))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        yield return f;
                    }
                }
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !pendingDestroys.Contains(obj))
            {
                pendingDestroys.Add(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy)
                {
                    ChangeActive(go, false);
                }
                SendDestroy(go);
                go.transform.Detach();
                roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                // A Transform is removed like any other component in this stub; Unity refuses to
                // destroy a Transform and logs an error.
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.enabled && mb.gameObject.activeInHierarchy)
                    {
                        Send(mb, "OnDisable");
                    }
                    Send(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void SendDestroy(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (mb.awoken && !mb.destroyed)
                {
                    Send(mb, "OnDestroy");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                SendDestroy(child.gameObject);
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in go.transform.children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            var all = new List<GameObject>();
            var open = new Stack<Transform>(roots.Select(r => r.transform));
            while (open.Count > 0)
            {
                Transform t = open.Pop();
                all.Add(t.gameObject);
                foreach (Transform child in t.children)
                {
                    open.Push(child);
                }
            }
            return all;
        }

        internal static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Clone(source, map);
            clone.name = source.name + "(Clone)";
            clone.building = true;
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, (Component)pair.Value, map);
                    SerializedDefaults((Component)pair.Value);
                }
            }
            if (parent != null)
            {
                clone.transform.SetParent(parent, worldPositionStays);
            }
            clone.building = false;
            if (clone.activeInHierarchy)
            {
                ChangeActive(clone, true);
            }
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name);
            go.building = true;
            go.tag = source.tag;
            go.SetActiveQuietly(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(go, copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = Clone(child.gameObject, map);
                childClone.transform.SetParent(go.transform, false);
                childClone.building = false;
            }
            go.building = false;
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                object value = f.GetValue(from);
                Type type = f.FieldType;
                // Only lists, arrays, Unity objects, strings and value types are copied; a field
                // of any other type, such as a plain serializable class, keeps what the new
                // instance's initializer gave it, while Unity deep-copies it into the clone.
                if (value is IList list && (type.IsArray || type.IsGenericType))
                {
                    IList copy = type.IsArray ? Array.CreateInstance(type.GetElementType(), list.Count) : (IList)Activator.CreateInstance(type);
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (type.IsArray)
                        {
                            copy[i] = Remap(list[i], map);
                        }
                        else
                        {
                            copy.Add(Remap(list[i], map));
                        }
                    }
                    f.SetValue(to, copy);
                }
                else if (value is Object || value is string || type.IsValueType)
                {
                    f.SetValue(to, Remap(value, map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            return value is Object o && map.TryGetValue(o, out Object clone) ? clone : value;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = time + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(inv => inv.owner == owner && inv.method == method);
        }

        /// <summary>
        /// Runs an outside service's answer in the next frame.
        /// </summary>
        internal static void Later(Action action)
        {
            later.Add(action);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines.Where(c => c.owner == (object)owner))
            {
                co.done = true;
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more)
            {
                co.done = true;
                coroutines.Remove(co);
                return;
            }
            co.waitingOn = co.routine.Current;
            co.frame = frameCount;
            if (co.waitingOn is WaitForSeconds wait)
            {
                co.resumeAt = time + wait.seconds;
            }
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitingOn)
            {
                case null:
                    return frameCount > co.frame;
                case WaitForSeconds _:
                    return time >= co.resumeAt - 1e-4;
                case WaitForEndOfFrame _:
                    return false;
                case AsyncOperation op:
                    return op.isDone;
                case CustomYieldInstruction custom:
                    return !custom.keepWaiting;
                default:
                    return frameCount > co.frame;
            }
        }

        internal static void Frame(float deltaTime)
        {
            frameCount++;
            time += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)time;
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (!mb.destroyed && !mb.started && mb.awoken && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            // Only Start and Update are sent each frame; Unity's loop also sends FixedUpdate and
            // LateUpdate, which no script gets here.
            foreach (MonoBehaviour mb in behaviours.ToList())
            {
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled)
                {
                    Send(mb, "Update");
                }
            }
            foreach (Invocation inv in invokes.ToList())
            {
                if (inv.owner.destroyed || !invokes.Contains(inv))
                {
                    invokes.Remove(inv);
                }
                else if (time >= inv.due - 1e-4)
                {
                    if (inv.rate > 0)
                    {
                        inv.due += inv.rate;
                    }
                    else
                    {
                        invokes.Remove(inv);
                    }
                    MethodInfo m = Find(inv.owner.GetType(), inv.method);
                    if (m != null)
                    {
                        Call(inv.owner, m);
                    }
                }
            }
            foreach (Action action in later.ToList())
            {
                later.Remove(action);
                action();
            }
            ResumeCoroutines(false);
            ResumeCoroutines(true);
            while (pendingDestroys.Count > 0)
            {
                Object obj = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                DestroyNow(obj);
            }
            behaviours.RemoveAll(b => b.destroyed);
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                foreach (GameObject root in roots.ToList())
                {
                    if (!root.kept)
                    {
                        DestroyNow(root);
                    }
                }
                activeScene = index;
                // An index with no registered scene throws KeyNotFoundException here, where Unity
                // logs an error that the scene cannot be loaded.
                scenes[index]();
                loading.isDone = true;
            }
        }

        static void ResumeCoroutines(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (co.done)
                {
                    continue;
                }
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    coroutines.Remove(co);
                }
                else if (endOfFrame ? co.waitingOn is WaitForEndOfFrame : Ready(co))
                {
                    Step(co);
                }
            }
        }

        internal static AsyncOperation LoadScene(int buildIndex)
        {
            sceneToLoad = buildIndex;
            loading = new AsyncOperation();
            return loading;
        }

        internal static void Reset()
        {
            foreach (GameObject root in roots.ToList())
            {
                DestroyNow(root);
            }
            roots.Clear();
            behaviours.Clear();
            pendingDestroys.Clear();
            invokes.Clear();
            later.Clear();
            coroutines.Clear();
            scenes.Clear();
            assets.Clear();
            time = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            sceneToLoad = -1;
            activeScene = 0;
            Input.held.Clear();
        }
    }
}
