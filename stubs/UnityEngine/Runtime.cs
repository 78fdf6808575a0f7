// Stand-in for the inside of Unity's player: the scene's objects, component lifecycle (Awake, OnEnable, Start,
// OnDisable, OnDestroy), messages by method name, cloning for Instantiate, deferred Destroy, coroutine stepping and
// scene loads. PlayerLoop.cs drives it frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Runtime
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Object> s_PendingDestroys = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> s_DelayedDestroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static readonly Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();
        static readonly List<string> s_SceneNames = new List<string>();
        static readonly List<AsyncOperation> s_SceneOps = new List<AsyncOperation>();
        static int s_AssetDepth;
        internal static bool s_InEndOfFrame;
        internal static string s_PendingScene;
        internal static string s_SceneName = "";
        internal static int s_SceneIndex = -1;

        internal static bool CreatingAssets { get { return s_AssetDepth > 0; } }
        internal static void BeginAssets() { s_AssetDepth++; }
        internal static void EndAssets() { s_AssetDepth--; }

        internal static List<GameObject> SceneObjects() { return s_Objects; }

        internal static void Register(GameObject go)
        {
            if (!go.m_IsAsset) s_Objects.Add(go);
        }

        /// <summary>
        /// Empty: a parent change sends no message here, where Unity sends OnTransformParentChanged
        /// to the moved object's behaviours.
        /// </summary>
        internal static void ParentChanged(Transform t) { }

        // ---- components and lifecycle ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null) return null;
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            if (!CanMake(type))
            {
                Debug.LogError("AddComponent: '" + type.Name + "' is not a component type that can be added.");
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!HasComponent(go, req.m_Type)) AddComponent(go, req.m_Type);
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Attach(go, c);
            if (go.m_Placeholder) FillReferences(c);
            if (go.activeInHierarchy && !go.m_IsAsset) NotifyActive(c, true);
            return c;
        }

        // A placeholder's new script gets the references a prefab asset would hold: each empty public or
        // [SerializeField] GameObject or Component field of the program's classes (an empty array or List of them:
        // one element; each empty slot of a pre-sized array: the child named after the field and its index) is set
        // to the placeholder child named after the field, or to that child's component; an
        // empty [Serializable] object (or any [Serializable] struct) of the program's is made and its own fields filled
        // from that child. A type
        // already being filled further up is left empty, so a script that refers to its own kind ends there.
        static readonly List<Type> s_Filling = new List<Type>();

        static void FillReferences(Component c)
        {
            if (c.GetType().Assembly == typeof(Object).Assembly) return;
            FillFields(c, c);
            if (PlayerLoop.PrefabScript != null) PlayerLoop.PrefabScript(c);
        }

        static void FillFields(object target, Component owner)
        {
            Assembly stubs = typeof(Object).Assembly;
            Type type = target.GetType();
            if (s_Filling.Contains(type)) return;
            s_Filling.Add(type);
            try
            {
                for (Type t = type; t != null && t.Assembly != stubs; t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                        if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                        Type ft = f.FieldType;
                        object value = f.GetValue(target);
                        if (ft.IsArray)
                        {
                            Array pre = (Array)value;
                            if (pre != null && pre.Length > 0)
                            {
                                for (int i = 0; pre.Rank == 1 && i < pre.Length; i++)
                                {
                                    object v = pre.GetValue(i);
                                    if (v != null && !(v is Object && (Object)v == null) && !IsProgramStruct(v.GetType())) continue;
                                    object pe = Make(owner, f.Name + i, ft.GetElementType());
                                    if (pe != null) pre.SetValue(pe, i);
                                }
                                continue;
                            }
                            object e = Make(owner, f.Name, ft.GetElementType());
                            if (e == null) continue;
                            Array a = Array.CreateInstance(ft.GetElementType(), 1);
                            a.SetValue(e, 0);
                            f.SetValue(target, a);
                        }
                        else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                        {
                            IList list = (IList)value;
                            if (list != null && list.Count > 0) continue;
                            object e = Make(owner, f.Name, ft.GetGenericArguments()[0]);
                            if (e == null) continue;
                            if (list == null) f.SetValue(target, list = (IList)Activator.CreateInstance(ft));
                            list.Add(e);
                        }
                        else if (value == null || (value is Object && (Object)value == null) || IsProgramStruct(ft))
                        {
                            object e = Make(owner, f.Name, ft);
                            if (e != null) f.SetValue(target, e);
                        }
                    }
                }
            }
            finally { s_Filling.Remove(type); }
        }

        // A reference of the child named after the field, or a [Serializable] object of the program's filled from
        // that child.
        static object Make(Component owner, string name, Type type)
        {
            if (!IsProgramStruct(type) && (!type.IsClass || !type.IsSerializable || typeof(Object).IsAssignableFrom(type)
                || type.Assembly == typeof(Object).Assembly || (type.Namespace ?? string.Empty).StartsWith("System")
                || type.GetConstructor(Type.EmptyTypes) == null))
                return Reference(owner, name, type);
            Transform child = owner.transform.Find(name);
            if (child == null) return null;
            object inner = Activator.CreateInstance(type);
            FillFields(inner, child);
            return inner;
        }

        // A [Serializable] struct of the program's, which Unity serializes (and remaps) as it does such a class.
        static bool IsProgramStruct(Type type)
        {
            return type.IsValueType && !type.IsPrimitive && !type.IsEnum && type.IsSerializable
                && type.Assembly != typeof(Object).Assembly && !(type.Namespace ?? string.Empty).StartsWith("System");
        }

        // The child named after the field (made if missing), or its component of that type; null for other types.
        static object Reference(Component owner, string name, Type type)
        {
            bool component = typeof(Transform).IsAssignableFrom(type) || CanMake(type);
            if (type != typeof(GameObject) && !component) return null;
            Transform child = owner.transform.Find(name);
            if (child == null) return null;
            if (type == typeof(GameObject)) return child.gameObject;
            return child.gameObject.GetComponent(type);
        }

        static bool HasComponent(GameObject go, Type t)
        {
            foreach (Component c in go.m_Components) if (!c.m_Destroyed && t.IsInstanceOfType(c)) return true;
            return false;
        }

        static void Attach(GameObject go, Component c)
        {
            c.m_GameObject = go;
            go.m_Components.Add(c);
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !go.m_IsAsset)
            {
                int at = s_Behaviours.Count;   // after the behaviours of its execution order and lower
                while (at > 0 && Order(s_Behaviours[at - 1]) > Order(mb)) at--;
                s_Behaviours.Insert(at, mb);
            }
            c.OnAttached();
        }

        static int Order(MonoBehaviour mb)
        {
            DefaultExecutionOrder a = (DefaultExecutionOrder)Attribute.GetCustomAttribute(mb.GetType(), typeof(DefaultExecutionOrder));
            return a != null ? a.order : 0;
        }

        static bool CanMake(Type t)
        {
            return typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters
                && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        // A placeholder's missing component, made on first look-up.
        internal static Component MakeComponent(GameObject go, Type type)
        {
            if (type == null || go.m_Destroyed) return null;
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            return CanMake(type) ? AddComponent(go, type) : null;
        }

        // A placeholder's missing child, itself a placeholder.
        internal static Transform MakeChild(Transform parent, string name)
        {
            GameObject go;
            bool asset = parent.gameObject.m_IsAsset;
            if (asset) BeginAssets();
            try { go = new GameObject(name); }
            finally { if (asset) EndAssets(); }
            go.m_Placeholder = true;
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        internal static Type FindType(string name)
        {
            Type found;
            if (s_TypesByName.TryGetValue(name, out found)) return found;
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = asm.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                {
                    if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                }
                if (found != null) break;
            }
            s_TypesByName[name] = found;
            return found;
        }

        static void NotifyActive(Component c, bool active)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.m_Destroyed) return;
            if (active)
            {
                if (!mb.m_GameObject.activeInHierarchy) return;
                if (!mb.m_Awoken)
                {
                    mb.m_Awoken = true;
                    CallMessage(mb, "Awake");
                }
                if (mb.m_Enabled && !mb.m_EnableCalled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
                {
                    mb.m_EnableCalled = true;
                    CallMessage(mb, "OnEnable");
                }
            }
            else
            {
                if (mb.m_EnableCalled)
                {
                    mb.m_EnableCalled = false;
                    CallMessage(mb, "OnDisable");
                }
                StopAll(mb);
            }
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            if (go.m_IsAsset) return;
            Walk(go, active, true);
        }

        static void Walk(GameObject go, bool active, bool root)
        {
            if (!root && !go.m_ActiveSelf) return;
            foreach (Component c in go.m_Components.ToArray()) NotifyActive(c, active);
            foreach (Transform child in go.transform.m_Children.ToArray()) Walk(child.gameObject, active, false);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null || mb.m_GameObject == null || mb.m_GameObject.m_IsAsset || !mb.m_GameObject.activeInHierarchy || mb.m_Destroyed) return;
            if (mb.m_Enabled && !mb.m_EnableCalled)
            {
                mb.m_EnableCalled = true;
                CallMessage(mb, "OnEnable");
            }
            else if (!mb.m_Enabled && mb.m_EnableCalled)
            {
                mb.m_EnableCalled = false;
                CallMessage(mb, "OnDisable");
            }
        }

        // ---- messages by method name ----

        static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            Dictionary<string, MethodInfo> byName;
            if (!s_Methods.TryGetValue(type, out byName)) s_Methods[type] = byName = new Dictionary<string, MethodInfo>();
            string key = name + "/" + argCount;
            MethodInfo found;
            if (byName.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name == name && !m.ContainsGenericParameters && (argCount < 0 || m.GetParameters().Length == argCount)) { found = m; break; }
                }
            }
            byName[key] = found;
            return found;
        }

        internal static bool HasMessage(MonoBehaviour mb, string name) { return FindMethod(mb.GetType(), name, 0) != null; }

        // Calls a parameterless message; a Start that returns IEnumerator runs as a coroutine.
        internal static void CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            object result = Invoke(m, mb, null);
            IEnumerator routine = result as IEnumerator;
            if (routine != null && !mb.m_Destroyed) StartCoroutine(mb, routine, null);
        }

        static object Invoke(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        // Calls a method with no argument or with one; returns what it returns.
        internal static object InvokeMethod(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, value != null ? 1 : 0) ?? FindMethod(mb.GetType(), name, value != null ? 0 : 1);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                object arg = value;
                Type pt = ps[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                else if (arg != null && !pt.IsInstanceOfType(arg))
                {
                    try { arg = Convert.ChangeType(arg, pt); }
                    catch (Exception) { Debug.LogError("SendMessage " + name + ": argument of the wrong type"); return null; }
                }
                args = new[] { arg };
            }
            return Invoke(m, mb, args);
        }

        internal static bool SendMessage(GameObject go, string name, object value)
        {
            bool any = false;
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed) continue;
                if (FindMethod(mb.GetType(), name, 0) == null && FindMethod(mb.GetType(), name, 1) == null) continue;
                any = true;
                InvokeMethod(mb, name, value);
            }
            return any;
        }

        // Sends a message with one argument to every active behaviour that has it (OnLevelWasLoaded, OnApplicationPause...).
        internal static void Broadcast(string name, object value)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Destroyed || !mb.m_Awoken || !mb.m_GameObject.activeInHierarchy) continue;
                if (FindMethod(mb.GetType(), name, value != null ? 1 : 0) == null) continue;
                InvokeMethod(mb, name, value);
            }
        }

        // ---- frame phases ----

        internal static void StartPhase()
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
                mb.m_Started = true;
                CallMessage(mb, "Start");
            }
        }

        internal static void UpdatePhase(string message)
        {
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
            {
                if (!mb.m_Started || !mb.m_EnableCalled || mb.m_Destroyed) continue;
                CallMessage(mb, message);
            }
        }

        // OnPreRender / OnPostRender go to the behaviours on the cameras' objects, in camera depth order.
        internal static void CameraPhase(string message)
        {
            List<Camera> cams = new List<Camera>(Camera.allCameras);
            cams.Sort((a, b) => a.depth.CompareTo(b.depth));
            foreach (Camera cam in cams)
            {
                if (cam.m_Destroyed || !cam.isActiveAndEnabled) continue;
                foreach (Component c in cam.gameObject.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.m_EnableCalled && !mb.m_Destroyed) CallMessage(mb, message);
                }
            }
        }

        internal static List<MonoBehaviour> Behaviours() { return s_Behaviours; }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.m_GameObject == null || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_Owner = owner;
            co.m_Routine = routine;
            co.m_MethodName = methodName;
            owner.m_Coroutines.Add(co);
            s_Coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            if (co.m_Done) return;
            bool more;
            try { more = co.m_Routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (co.m_Done) return;
            if (!more) { Finish(co); return; }
            Wait(co, co.m_Routine.Current);
        }

        /// <summary>
        /// A yielded value of no kind tested below, null included, resumes on the next frame, so a
        /// yielded WaitForFixedUpdate waits for the next frame and not for the physics step as it
        /// does in Unity.
        /// </summary>
        static void Wait(Coroutine co, object y)
        {
            co.m_Wait = y;
            co.m_ResumeFrame = Time.frameCount + 1;
            if (y is WaitForSeconds)
            {
                co.m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                co.m_ResumeFrame = s_InEndOfFrame ? Time.frameCount + 1 : Time.frameCount;
            }
            else if (y is Coroutine)
            {
                Coroutine child = (Coroutine)y;
                if (!child.m_Done) child.m_Waiter = co;
            }
            else if (y is IEnumerator)
            {
                // A nested routine runs as a coroutine of the same owner; the caller goes on when it ends.
                Coroutine child = new Coroutine();
                child.m_Owner = co.m_Owner;
                child.m_Routine = (IEnumerator)y;
                child.m_Waiter = co;
                co.m_Wait = child;
                co.m_Owner.m_Coroutines.Add(child);
                s_Coroutines.Add(child);
                Step(child);
            }
        }

        static void Finish(Coroutine co)
        {
            Remove(co);
            Coroutine waiter = co.m_Waiter;
            co.m_Waiter = null;
            if (waiter != null && !waiter.m_Done && waiter.m_Wait == co) Step(waiter);
        }

        static void Remove(Coroutine co)
        {
            co.m_Done = true;
            s_Coroutines.Remove(co);
            if (co.m_Owner != null) co.m_Owner.m_Coroutines.Remove(co);
        }

        internal static void StopCoroutine(Coroutine co)
        {
            Remove(co);
            Coroutine nested = co.m_Wait as Coroutine;
            if (nested != null && nested.m_Waiter == co && nested.m_MethodName == null) StopCoroutine(nested);
        }

        static void StopAll(MonoBehaviour mb)
        {
            foreach (Coroutine co in mb.m_Coroutines.ToArray()) Remove(co);
        }

        internal static void RunCoroutines(bool endOfFrame)
        {
            s_InEndOfFrame = endOfFrame;
            foreach (Coroutine co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                object w = co.m_Wait;
                if ((w is WaitForEndOfFrame) != endOfFrame) continue;
                if (Time.frameCount < co.m_ResumeFrame) continue;
                if (w is Coroutine) continue;
                if (w is WaitForSeconds && Time.time < co.m_WaitUntil) continue;
                if (w is AsyncOperation && !((AsyncOperation)w).isDone) continue;
                Step(co);
            }
            s_InEndOfFrame = false;
        }

        // ---- instantiate ----

        internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject;
            if (src == null && original is Component) src = ((Component)original).gameObject;
            if (src == null)
            {
                Object copy = original.ShallowCopy();
                copy.ResetInstanceID();
                copy.name = original.name + "(Clone)";
                copy.AfterCopy();
                return copy;
            }
            int depth = s_AssetDepth;
            s_AssetDepth = 0;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> pairs = new List<GameObject>();
            GameObject clone;
            try
            {
                clone = CloneTree(src, null, map, pairs);
            }
            finally { s_AssetDepth = depth; }
            clone.name = src.name + "(Clone)";
            Transform st = src.transform, ct = clone.transform;
            if (parent == null || worldSpace || position != null)
            {
                ct.localPosition = st.position;
                ct.localRotation = st.rotation;
            }
            if (parent != null)
            {
                Vector3 anchored = ((RectTransform)st).anchoredPosition3D;
                ct.SetParent(parent, worldSpace && position == null);
                if (!worldSpace && position == null) ((RectTransform)ct).anchoredPosition3D = anchored;
            }
            if (position != null)
            {
                ct.position = position.Value;
                ct.rotation = rotation.Value;
            }
            // Components: made first, then their fields copied with references into the copied tree remapped.
            List<KeyValuePair<Component, Component>> comps = new List<KeyValuePair<Component, Component>>();
            for (int i = 0; i < pairs.Count; i += 2)
            {
                foreach (Component c in pairs[i].m_Components)
                {
                    if (c is Transform || c.m_Destroyed) continue;
                    Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    map[c] = nc;
                    comps.Add(new KeyValuePair<Component, Component>(c, nc));
                }
            }
            foreach (KeyValuePair<Component, Component> p in comps)
            {
                CopyFields(p.Key, p.Value, map);
                Behaviour b = p.Key as Behaviour;
                if (b != null) ((Behaviour)p.Value).m_Enabled = b.m_Enabled;
                GameObject target = (GameObject)map[p.Key.gameObject];
                Attach(target, p.Value);
                p.Value.OnCloned(p.Key);
            }
            if (clone.activeInHierarchy) Walk(clone, true, true);
            Object result;
            map.TryGetValue(original, out result);
            return result ?? clone;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<GameObject> pairs)
        {
            GameObject g = new GameObject(src.name);
            g.m_ActiveSelf = src.m_ActiveSelf;
            g.layer = src.layer;
            g.tag = src.tag;
            g.m_Placeholder = src.m_Placeholder;
            Transform st = src.transform, gt = g.transform;
            gt.m_LocalPosition = st.m_LocalPosition;
            gt.m_LocalRotation = st.m_LocalRotation;
            gt.m_LocalScale = st.m_LocalScale;
            ((RectTransform)gt).CopyLayout((RectTransform)st);
            if (parent != null)
            {
                gt.m_Parent = parent;
                parent.m_Children.Add(gt);
            }
            map[src] = g;
            map[st] = gt;
            pairs.Add(src);
            pairs.Add(g);
            foreach (Transform child in st.m_Children.ToArray()) CloneTree(child.gameObject, gt, map, pairs);
            return g;
        }

        // Copies what Unity would serialize: every field of the stand-in's own components, and the public or
        // [SerializeField] fields of the program's; events and delegates stay fresh, but for a prefab asset's event
        // listeners, which are its persistent calls (set by the host), on the copied targets.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            Assembly stubs = typeof(Object).Assembly;
            bool asset = ((Component)src).gameObject.m_IsAsset;
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool own = t.Assembly == stubs;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!own && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) && asset && f.GetValue(src) != null && f.GetValue(dst) != null)
                        ((Events.UnityEventBase)f.GetValue(dst)).CopyCalls((Events.UnityEventBase)f.GetValue(src), map);
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object value;
                    if (CopyValue(f.GetValue(src), map, 0, out value)) f.SetValue(dst, value);
                }
            }
        }

        static bool CopyValue(object v, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            if (v == null) return true;
            Object o = v as Object;
            if (o != null)
            {
                Object mapped;
                if (map.TryGetValue(o, out mapped)) result = mapped;
                return true;
            }
            Type vt = v.GetType();
            if (vt.IsValueType && !IsProgramStruct(vt) || v is string) return true;
            // Past this depth a value is not copied: an array, list or object above it keeps the
            // very same object as the original, and a top-level field keeps the fresh component's
            // own value, whereas Unity's serializer never shares such objects between copies.
            if (depth > 7) return false;
            Array a = v as Array;
            if (a != null)
            {
                Array copy = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1, out e) ? e : a.GetValue(i), i);
                }
                result = copy;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)v;
                IList copy = (IList)Activator.CreateInstance(vt);
                foreach (object item in src)
                {
                    object e;
                    copy.Add(CopyValue(item, map, depth + 1, out e) ? e : item);
                }
                result = copy;
                return true;
            }
            if ((vt.IsClass || vt.IsValueType) && vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt))
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt);
                for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object e;
                        f.SetValue(copy, CopyValue(f.GetValue(v), map, depth + 1, out e) ? e : f.GetValue(v));
                    }
                }
                result = copy;
                return true;
            }
            return false;
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            if (t > 0f) s_DelayedDestroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
            else if (!s_PendingDestroys.Contains(obj)) s_PendingDestroys.Add(obj);
        }

        internal static void ProcessDestroys()
        {
            for (int i = s_DelayedDestroys.Count - 1; i >= 0; i--)
            {
                if (Time.time < s_DelayedDestroys[i].Value) continue;
                s_PendingDestroys.Add(s_DelayedDestroys[i].Key);
                s_DelayedDestroys.RemoveAt(i);
            }
            while (s_PendingDestroys.Count > 0)
            {
                Object[] batch = s_PendingDestroys.ToArray();
                s_PendingDestroys.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.m_IsAsset && go.transform.parent == null) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
                if (go.activeInHierarchy) Walk(go, false, true);
                // detached before it is destroyed: a destroyed transform equals no list entry, itself included
                Transform p = go.transform.m_Parent;
                if (p != null) p.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                DestroyTree(go);
                return;
            }
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            Component c = obj as Component;
            if (c != null)
            {
                if (c.m_GameObject != null && c.m_GameObject.activeInHierarchy) NotifyActive(c, false);
                DestroyComponent(c);
                if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
            go.m_Destroyed = true;
            s_Objects.Remove(go);
        }

        static void DestroyComponent(Component c)
        {
            if (c.m_Destroyed) return;
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                StopAll(mb);
                if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
                s_Behaviours.Remove(mb);
            }
            c.OnRemoved();
            c.m_Destroyed = true;
        }

        internal static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component) go = ((Component)target).gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroyOnLoad = true;
        }

        // ---- scenes ----

        internal static int SceneIndex(string name)
        {
            // A scene's index is the order in which its name was first seen here, starting at 0,
            // not its place in Unity's build settings; OnLevelWasLoaded receives this number.
            int i = s_SceneNames.IndexOf(name);
            if (i < 0) { s_SceneNames.Add(name); i = s_SceneNames.Count - 1; }
            return i;
        }

        internal static AsyncOperation RequestScene(string name)
        {
            AsyncOperation op = new AsyncOperation();
            s_PendingScene = name;
            s_SceneOps.Add(op);
            return op;
        }

        // Destroys the scene's objects (all roots not kept by DontDestroyOnLoad), lets the host build the new scene,
        // then tells every behaviour.
        internal static void LoadPendingScene()
        {
            string name = s_PendingScene;
            if (name == null) return;
            s_PendingScene = null;
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && go.transform.parent == null && !go.m_DontDestroyOnLoad) DestroyNow(go);
            }
            s_SceneName = name;
            s_SceneIndex = SceneIndex(name);
            if (PlayerLoop.SceneBuilder != null)
            {
                try { PlayerLoop.SceneBuilder(name); }
                catch (Exception e) { Debug.LogException(e); }
            }
            Broadcast("OnLevelWasLoaded", s_SceneIndex);
            foreach (AsyncOperation op in s_SceneOps) op.Finish();
            s_SceneOps.Clear();
        }

        internal static void DestroyAll()
        {
            foreach (GameObject go in s_Objects.ToArray()) if (!go.m_Destroyed && go.transform.parent == null) DestroyNow(go);
        }
    }
}
