// Stand-in for UnityEngine.Events (Unity is not available here): the handlers of a UI event, which a
// scene wires and a press runs.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        /// <summary>
        /// The event of an instantiated copy: a call on an object of the copied prefab goes to that
        /// object's copy, as Unity's persistent calls do. Not a Unity API.
        /// </summary>
        internal UnityEvent Copy(Func<object, object> remap)
        {
            var copy = new UnityEvent();
            foreach (UnityAction call in calls)
            {
                object target = call.Target, mapped = target == null ? null : remap(target);
                copy.calls.Add(mapped != target ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), mapped, call.Method) : call);
            }
            return copy;
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                try { call(); }
                catch (Exception e) { Engine.ReportException(e); }
            }
        }
    }
}
