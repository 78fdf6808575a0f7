// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvents whose Invoke calls the listeners
// added at run time, in the order they were added (a prefab asset's listeners stand for its persistent calls, and
// UnityEditor.Events.UnityEventTools adds those that pass an argument).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();

        internal void Add(Delegate call) { if (call != null) m_Calls.Add(call); }
        internal Delegate[] Calls() { return m_Calls.ToArray(); }

        public void RemoveAllListeners() { m_Calls.Clear(); }

        // The calls of a prefab asset's event, each on the copy of its target where the target was copied.
        internal void CopyCalls(UnityEventBase from, Dictionary<Object, Object> copies)
        {
            foreach (Delegate d in from.m_Calls)
            {
                Object copy;
                ArgumentCall a = d.Target as ArgumentCall;
                if (a != null && a.Call.Target is Object && copies.TryGetValue((Object)a.Call.Target, out copy))
                    AddArgumentCall(Delegate.CreateDelegate(a.Call.GetType(), copy, a.Call.Method), a.Argument);
                else if (d.Target is Object && copies.TryGetValue((Object)d.Target, out copy)) m_Calls.Add(Delegate.CreateDelegate(d.GetType(), copy, d.Method));
                else m_Calls.Add(d);
            }
        }

        // A persistent call with the argument the asset stores for it (UnityEditor.Events.UnityEventTools adds them).
        sealed class ArgumentCall
        {
            internal Delegate Call;
            internal object Argument;
            internal void Invoke() { Call.DynamicInvoke(Argument); }
        }

        internal void AddArgumentCall(Delegate call, object argument)
        {
            m_Calls.Add((UnityAction)new ArgumentCall { Call = call, Argument = argument }.Invoke);
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void Invoke() { foreach (Delegate d in Calls()) ((UnityAction)d)(); }
    }

    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        // a persistent call of a method without the argument (UnityEventTools.AddVoidPersistentListener) takes none
        public void Invoke(T0 arg0) { foreach (Delegate d in Calls()) if (d is UnityAction) ((UnityAction)d)(); else ((UnityAction<T0>)d)(arg0); }
    }
}

namespace UnityEditor.Events
{
    using UnityEngine.Events;

    // Stand-in for the editor's UnityEventTools: a prefab asset's persistent calls that pass an argument or none.
    public static class UnityEventTools
    {
        public static void AddIntPersistentListener(UnityEventBase unityEvent, UnityAction<int> call, int argument) { unityEvent.AddArgumentCall(call, argument); }
        public static void AddVoidPersistentListener(UnityEventBase unityEvent, UnityAction call) { unityEvent.Add(call); }
    }
}
