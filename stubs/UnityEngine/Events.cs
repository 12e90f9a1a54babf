// Stand-in for UnityEngine.Events: UnityEvent with runtime listeners (AddListener) and the
// persistent listeners that the editor wires (a target and a method name, kept by
// RemoveAllListeners and remapped by Instantiate), as Unity keeps them apart.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public abstract class UnityEventBase
    {
        internal class PersistentCall
        {
            public Object target;
            public string method;
            public object[] arguments;
        }

        internal List<PersistentCall> persistentCalls = new List<PersistentCall>();

        /// <summary>What the editor's inspector wires: target.method(argument) on each Invoke.</summary>
        public void AddPersistentListener(Object target, string method, params object[] arguments)
        {
            persistentCalls.Add(new PersistentCall { target = target, method = method, arguments = arguments });
        }

        public abstract void RemoveAllListeners();

        internal void InvokePersistent()
        {
            foreach (PersistentCall call in persistentCalls.ToArray())
                if (call.target) Engine.Call(call.target, call.method, call.arguments);
        }

        internal UnityEventBase CopyPersistent(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)System.Activator.CreateInstance(GetType());
            foreach (PersistentCall call in persistentCalls)
                copy.persistentCalls.Add(new PersistentCall
                {
                    target = !ReferenceEquals(call.target, null) && map.TryGetValue(call.target, out Object mapped) ? mapped : call.target,
                    method = call.method,
                    arguments = call.arguments
                });
            return copy;
        }
    }

    [System.Serializable]
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public override void RemoveAllListeners() { listeners.Clear(); }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction call in listeners.ToArray())
            {
                // A throwing listener is only logged here and the listeners after it still run,
                // whereas in Unity the exception leaves Invoke and the remaining listeners are
                // skipped.
                try { call(); }
                catch (System.Exception e) { Engine.LogException(e); }
            }
        }
    }
}
