// Stand-in for Xamarin.CommunityToolkit's WeakEventManager<TEventArgs>: keeps Action<TEventArgs>
// handlers by event name without keeping their targets alive, and calls the live ones on
// RaiseEvent.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Xamarin.CommunityToolkit.Helpers
{
    public class WeakEventManager<TEventArgs>
    {
        private readonly Dictionary<string, List<Subscription>> _events = new Dictionary<string, List<Subscription>>();

        public void AddEventHandler(Action<TEventArgs> handler, [CallerMemberName] string eventName = "")
        {
            // A null handler is silently ignored here, while the toolkit's WeakEventManager throws
            // ArgumentNullException.
            if (handler == null)
                return;
            lock (_events)
            {
                if (!_events.TryGetValue(eventName, out var list))
                    _events[eventName] = list = new List<Subscription>();
                foreach (Action<TEventArgs> single in handler.GetInvocationList())
                    list.Add(new Subscription(single));
            }
        }

        public void RemoveEventHandler(Action<TEventArgs> handler, [CallerMemberName] string eventName = "")
        {
            // As in AddEventHandler, null is silently ignored here, while the toolkit throws
            // ArgumentNullException.
            if (handler == null)
                return;
            lock (_events)
            {
                if (!_events.TryGetValue(eventName, out var list))
                    return;
                foreach (Action<TEventArgs> single in handler.GetInvocationList())
                {
                    var index = list.FindIndex(s => s.Matches(single));
                    if (index >= 0)
                        list.RemoveAt(index);
                }
            }
        }

        public void RaiseEvent(TEventArgs eventArgs, string eventName)
        {
            var toCall = new List<(object Target, MethodInfo Method)>();
            lock (_events)
            {
                if (!_events.TryGetValue(eventName, out var list))
                    return;
                list.RemoveAll(s => s.IsDead);
                foreach (var s in list)
                {
                    var target = s.Target?.Target;
                    if (s.Target == null || target != null)
                        toCall.Add((target, s.Method));
                }
            }
            foreach (var (target, method) in toCall)
                ((Action<TEventArgs>)Delegate.CreateDelegate(typeof(Action<TEventArgs>), target, method))(eventArgs);
        }

        private class Subscription
        {
            public Subscription(Action<TEventArgs> handler)
            {
                Target = handler.Target == null ? null : new WeakReference(handler.Target);
                Method = handler.Method;
            }

            /// <summary>Null for a static handler.</summary>
            public WeakReference Target { get; }
            public MethodInfo Method { get; }
            public bool IsDead => Target != null && !Target.IsAlive;

            public bool Matches(Action<TEventArgs> handler) =>
                Method == handler.Method && ReferenceEquals(Target?.Target, handler.Target);
        }
    }
}
