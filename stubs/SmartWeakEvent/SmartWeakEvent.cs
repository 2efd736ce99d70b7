// Stand-in for the SmartWeakEvent library's SmartWeakEvent<T>: an event that holds its handlers' targets
// weakly, so a subscriber that is no longer used elsewhere can be collected without unsubscribing.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace SmartWeakEvent
{
    public sealed class SmartWeakEvent<T> where T : class
    {
        private sealed class Entry
        {
            public WeakReference Target;
            public MethodInfo Method;
        }

        private readonly List<Entry> entries = new List<Entry>();

        static SmartWeakEvent()
        {
            if (!typeof(T).IsSubclassOf(typeof(Delegate)))
                throw new ArgumentException("T must be a delegate type");
        }

        public void Add(T handler)
        {
            if (handler == null)
                return;
            foreach (Delegate d in ((Delegate)(object)handler).GetInvocationList())
            {
                if (d.Target != null && d.Method.DeclaringType.IsDefined(typeof(CompilerGeneratedAttribute), false))
                    throw new ArgumentException("Cannot create weak event to anonymous method with closure.");
                lock (entries)
                    entries.Add(new Entry { Target = d.Target == null ? null : new WeakReference(d.Target), Method = d.Method });
            }
        }

        public void Remove(T handler)
        {
            if (handler == null)
                return;
            foreach (Delegate d in ((Delegate)(object)handler).GetInvocationList())
            {
                lock (entries)
                {
                    int index = entries.FindIndex(e => e.Method == d.Method && (e.Target == null ? d.Target == null : ReferenceEquals(e.Target.Target, d.Target)));
                    if (index >= 0)
                        entries.RemoveAt(index);
                }
            }
        }

        /// <summary>Calls every handler whose target is still alive, dropping the collected ones.</summary>
        public void Raise(object sender, EventArgs e)
        {
            List<Tuple<object, MethodInfo>> calls = new List<Tuple<object, MethodInfo>>();
            lock (entries)
            {
                entries.RemoveAll(entry => entry.Target != null && !entry.Target.IsAlive);
                foreach (Entry entry in entries)
                {
                    object target = entry.Target?.Target;
                    if (entry.Target == null || target != null)
                        calls.Add(Tuple.Create(target, entry.Method));
                }
            }
            foreach (Tuple<object, MethodInfo> call in calls)
                call.Item2.Invoke(call.Item1, new[] { sender, e });
        }
    }
}
