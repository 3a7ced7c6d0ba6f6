// Stand-in for Unity's player loop and object bookkeeping (UnityEngine, internal): plain, in-process; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> live = new List<GameObject>();          // scene objects (kept ones too)
        internal static readonly List<GameObject> assets = new List<GameObject>();        // prefab assets and their children
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        internal static string pendingScene;
        internal static string activeScene = "";
        static float fixedAccumulator;
        static bool resetting;
        const float Epsilon = 1e-4f;

        internal sealed class PendingInvoke
        {
            internal readonly MonoBehaviour owner; internal readonly string methodName; internal readonly float due;
            internal PendingInvoke(MonoBehaviour owner, string methodName, float due) { this.owner = owner; this.methodName = methodName; this.due = due; }
        }

        // ---- methods found by name through the class hierarchy, whatever the access modifier ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            var key = (type, name, parameterCount);
            if (methodCache.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == parameterCount) { found = m; break; }
            methodCache[key] = found;
            return found;
        }

        // Calls a script method; an exception is logged (as Unity does) and does not stop the caller.
        internal static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(mb, args);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }
        internal static void CallByName(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m != null) Call(mb, m, null);
        }

        // ---- components and life cycle ----
        internal static Component AddComponent(GameObject go, Type type, bool lifeCycle)
        {
            if (go.destroyed) { Debug.LogError("AddComponent on a destroyed GameObject."); return null; }
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || typeof(Transform).IsAssignableFrom(type))
            { Debug.LogError("AddComponent: cannot add " + type + " to " + go.name); return null; }
            // The component knows its GameObject before its constructor runs.
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor == null) { Debug.LogError("AddComponent: " + type.Name + " has no parameterless constructor."); return null; }
            Component c = (Component)RuntimeHelpers.GetUninitializedObject(type);
            c.go = go;
            try { ctor.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            c.go = go;
            go.components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !go.isAsset)
            {
                behaviours.Add(mb);
                // Only Awake runs here: OnEnable, which Unity sends right after Awake to an
                // enabled behaviour, is never called, and neither deactivation nor destruction
                // sends OnDisable.
                if (lifeCycle && go.activeInHierarchy) Awake(mb);
            }
            return c;
        }
        static void Awake(MonoBehaviour mb)
        {
            if (mb.awoken || mb.destroyed) return;
            mb.awoken = true;
            CallByName(mb, "Awake");
        }
        // After SetActive / SetParent: Awake for what became active; what became inactive stops its coroutines.
        internal static void RefreshActive(GameObject go)
        {
            if (go.isAsset || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now != go.lifeActive)
            {
                go.lifeActive = now;
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed) continue;
                    if (now)
                    {
                        if (!go.activeInHierarchy) break;
                        Awake(mb);
                    }
                    else StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) RefreshActive(child.go);
        }

        // ---- destroying ----
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go) DestroyGameObject(go);
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c.go != null && c.go.isAsset && !resetting) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
                DestroyComponent(c);
                if (c.go != null) c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }
        static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            if (go.isAsset && !resetting) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
            foreach (Transform child in go.transform.children.ToArray()) DestroyGameObject(child.go);
            foreach (Component c in go.components.ToArray())
                if (!(c is Transform)) DestroyComponent(c);
            go.destroyed = true;
            go.transform.destroyed = true;
            if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
            live.Remove(go);
        }
        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                if (mb.awoken) CallByName(mb, "OnDestroy");
                StopCoroutines(mb);
                invokes.RemoveAll(i => ReferenceEquals(i.owner, mb));
                behaviours.Remove(mb);
            }
            c.destroyed = true;
        }

        // ---- Instantiate: copy the hierarchy, its components and their fields, remapping inner references ----
        static readonly HashSet<Type> coreTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(GameObject) };

        internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            // Unity can instantiate any Object, a ScriptableObject for one; here only a GameObject
            // or a component is copied, and anything else throws NotSupportedException.
            if (source == null) throw new NotSupportedException("Instantiate of " + original.GetType().Name + " is not supported by the stand-in.");

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<GameObject, GameObject>>();
            GameObject root = CopyObjects(source, map, pairs);
            root.name = source.name + "(Clone)";
            var componentPairs = new List<KeyValuePair<Component, Component>>();
            foreach (var pair in pairs)
                foreach (Component c in pair.Key.components.ToArray())
                {
                    if (c is Transform || c.destroyed) continue;
                    Component copy = AddComponent(pair.Value, c.GetType(), false);
                    if (copy == null) continue;
                    map[c] = copy;
                    componentPairs.Add(new KeyValuePair<Component, Component>(c, copy));
                }
            foreach (var pair in componentPairs) CopyFields(pair.Key, pair.Value, map);

            root.transform.position = position;
            root.transform.rotation = rotation;

            RefreshActive(root);   // Awake for the copy, at once
            return map[original];
        }
        static GameObject CopyObjects(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<GameObject, GameObject>> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.lifeActive = false;
            copy.active = source.activeSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            map[source] = copy;
            map[source.transform] = copy.transform;
            pairs.Add(new KeyValuePair<GameObject, GameObject>(source, copy));
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed) continue;
                GameObject childCopy = CopyObjects(child.go, map, pairs);
                childCopy.transform.parentT = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (Type t = from.GetType(); t != null && !coreTypes.Contains(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field is copied, private ones included, unless it is
                    // [NonSerialized] or a delegate; Unity's Instantiate copies only public or
                    // [SerializeField] fields of serializable types and leaves the rest at what
                    // the new component's constructor and field initializers give.
                    if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }
        // Objects inside the copied hierarchy are remapped; Lists and arrays become new ones; plain [Serializable]
        // classes of the game or the stand-ins (a UnityEvent, say) are copied too, as Unity's serializer does, with
        // delegates whose target is inside the hierarchy pointed at the copy. Everything else is shared.
        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static object CopyValue(object value, Dictionary<Object, Object> map, int depth = 0)
        {
            if (value == null || depth > 10) return value;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            // Unity does not serialize runtime listeners, so listeners added to a UnityEvent with
            // AddListener do not reach its clone; here the event's listener list is copied, and
            // each delegate is kept or pointed at the copy.
            if (value is Delegate d)
            {
                Delegate result = null;
                foreach (Delegate one in d.GetInvocationList())
                    result = Delegate.Combine(result, one.Target is Object t && map.TryGetValue(t, out Object m) ? Delegate.CreateDelegate(one.GetType(), m, one.Method) : one);
                return result;
            }
            if (value is Array array && array.Rank == 1)
            {
                Array copy = (Array)array.Clone();
                if (!array.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map, depth + 1), i);
                return copy;
            }
            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (type.IsClass && !(value is string) && !type.FullName.StartsWith("System.") && IsSerializable(type))
            {
                object copy = memberwiseClone.Invoke(value, null);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                return copy;
            }
            // A field of a type not copied above, such as a Dictionary or a HashSet, ends up as
            // one instance shared by the original and the clone; Unity does not serialize such
            // fields, so its clone keeps its own initial value.
            return value;
        }
        static bool IsSerializable(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType) if (t.IsDefined(typeof(SerializableAttribute), false)) return true;
            return false;
        }

        // ---- finding ----
        internal static List<Object> FindActive(Type type)
        {
            List<Object> found = new List<Object>();
            bool objects = type.IsAssignableFrom(typeof(GameObject));
            foreach (GameObject go in live.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                if (objects) found.Add(go);
                foreach (Component c in go.components)
                    if (!c.destroyed && type.IsInstanceOfType(c)) found.Add(c);
            }
            return found;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);   // runs at once up to its first yield, as in Unity
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, owner)) co.done = true;
        }
        static void Step(Coroutine co)
        {
            co.lastStepFrame = Time.frameCount;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); co.done = true; return; }
            if (!more) { co.done = true; return; }
            // Only WaitForSeconds delays: any other yielded value, a Coroutine or an IEnumerator
            // included, resumes on the next frame, whereas Unity waits for a yielded Coroutine or
            // IEnumerator to finish.
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }
        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed) { co.done = true; continue; }
                if (co.lastStepFrame == Time.frameCount || Time.time + Epsilon < co.resumeAt) continue;
                Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        // ---- the frame ----
        static MonoBehaviour[] Running()
        {
            return behaviours.FindAll(mb => mb.started && !mb.destroyed && mb.isActiveAndEnabled).ToArray();
        }
        static void CallAll(MonoBehaviour[] all, string name)
        {
            foreach (MonoBehaviour mb in all)
                if (!mb.destroyed && mb.isActiveAndEnabled) CallByName(mb, name);
        }
        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                MonoBehaviour[] pending = behaviours.FindAll(mb => mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled).ToArray();
                if (pending.Length == 0) return;
                foreach (MonoBehaviour mb in pending)
                {
                    if (mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    CallByName(mb, "Start");
                }
            }
        }
        static void RunInvokes()
        {
            foreach (PendingInvoke inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (Time.time + Epsilon < inv.due) continue;
                invokes.Remove(inv);
                MethodInfo m = FindMethod(inv.owner.GetType(), inv.methodName, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.methodName + " couldn't be called.");
                else Call(inv.owner, m, null);
            }
        }

        internal static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();

            RunStarts();

            float frameDelta = Time.deltaTime;
            fixedAccumulator += frameDelta;
            // Fixed steps have no cap: a long frame runs as many FixedUpdates as its time needs,
            // while Unity first clamps a frame's deltaTime to Time.maximumDeltaTime.
            while (fixedAccumulator + 1e-6f >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;   // as in Unity, deltaTime reads the fixed step inside FixedUpdate
                CallAll(Running(), "FixedUpdate");
                try { Physics2D.Simulate(Time.fixedDeltaTime); }
                catch (Exception e) { Debug.LogException(e); }
            }
            Time.deltaTime = frameDelta;

            // Update is the only per-frame message sent: LateUpdate is never called here, unlike
            // Unity, which calls it after Update and the coroutines.
            CallAll(Running(), "Update");
            RunCoroutines();
            RunInvokes();
            try { EndOfFrame(); }
            finally { Input.EndFrame(); }
        }

        static void EndOfFrame()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                List<Object> due = new List<Object>();
                pendingDestroys.RemoveAll(p => { bool now = p.Value <= Time.time + Epsilon; if (now) due.Add(p.Key); return now; });
                if (due.Count == 0) break;
                foreach (Object o in due) DestroyNow(o);
            }
            List<AsyncOperation> finishing = new List<AsyncOperation>();
            foreach (AsyncOperation op in asyncLoads.ToArray())
            {
                if (op.steps < 3) { op.steps++; op.progress = op.steps >= 3 ? 0.9f : op.steps * 0.3f; }
                // Activation takes one frame more: the frame in which it was allowed still shows the old scene.
                if (op.steps >= 3 && op.allowSceneActivation && !op.activating) op.activating = true;
                else if (op.steps >= 3 && op.allowSceneActivation)
                {
                    asyncLoads.Remove(op);
                    pendingScene = op.sceneName;
                    finishing.Add(op);
                }
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadNow(name);
            }
            foreach (AsyncOperation op in finishing) { op.progress = 1f; op.isDone = true; }
        }

        static void LoadNow(string name)
        {
            foreach (GameObject go in live.ToArray())
                if (!go.destroyed && go.transform.parentT == null && !go.keptOnLoad) DestroyGameObject(go);
            pendingDestroys.RemoveAll(p => p.Key.destroyed);
            activeScene = name;
            if (Host.SceneBuilder != null) Host.SceneBuilder(name);
        }

        internal static GameObject NewPrefab(string name, GameObject parent)
        {
            GameObject go = new GameObject(name, true);
            assets.Add(go);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            else prefabs[name] = go;
            return go;
        }

        internal static void Reset()
        {
            resetting = true;
            try
            {
                foreach (GameObject go in live.ToArray()) if (go.transform.parentT == null) DestroyGameObject(go);
                foreach (GameObject go in live.ToArray()) DestroyGameObject(go);
                foreach (GameObject go in assets.ToArray()) DestroyGameObject(go);
            }
            finally { resetting = false; }
            live.Clear(); assets.Clear(); prefabs.Clear(); behaviours.Clear(); pendingDestroys.Clear();
            coroutines.Clear(); invokes.Clear(); asyncLoads.Clear();
            pendingScene = null;
            activeScene = "";
            fixedAccumulator = 0f;
            PlayerPrefs.DeleteAll();
            Input.Reset();
            Time.Reset();
        }
    }
}
