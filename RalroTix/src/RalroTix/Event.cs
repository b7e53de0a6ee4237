using System;

namespace RalroTix
{
    //================================================================
    // A list of handlers: += and -= change the Event itself, so every
    // field that holds it sees the change, and a field that is null gets
    // a new Event with its first handler. Firing an Event with no
    // handlers does nothing; an Event
    // fires through EventExtensions.fire, which does nothing for null.
    //================================================================
    public class Event
    {
        /// <summary>
        /// Subscribes or unsubscribes a handler on a field passed by ref, so one method can list
        /// the fields once and be called with ADD and then with REMOVE.
        /// </summary>
        public delegate void Op(ref Event e, Action handler);

        public static readonly Op ADD = (ref Event e, Action handler) => { e += handler; };
        public static readonly Op REMOVE = (ref Event e, Action handler) => { e -= handler; };

        private Action mHandlers;

        public Event() {
        }

        private Event(Action handlers) {
            mHandlers = handlers;
        }

        internal void raise() {
            var handlers = mHandlers;
            if (handlers != null) {
                handlers();
            }
        }

        public static Event operator +(Event e, Action handler) {
            if (e == null) {
                return new Event(handler);
            }
            e.mHandlers = (Action)Delegate.Combine(e.mHandlers, handler);
            return e;
        }

        public static Event operator -(Event e, Action handler) {
            if (e != null) {
                e.mHandlers = (Action)Delegate.Remove(e.mHandlers, handler);
            }
            return e;
        }
    }

    //================================================================
    // Same as Event, for handlers taking one argument.
    //================================================================
    public class Event<T>
    {
        private Action<T> mHandlers;

        public Event() {
        }

        private Event(Action<T> handlers) {
            mHandlers = handlers;
        }

        internal void raise(T arg) {
            var handlers = mHandlers;
            if (handlers != null) {
                handlers(arg);
            }
        }

        public static Event<T> operator +(Event<T> e, Action<T> handler) {
            if (e == null) {
                return new Event<T>(handler);
            }
            e.mHandlers = (Action<T>)Delegate.Combine(e.mHandlers, handler);
            return e;
        }

        public static Event<T> operator -(Event<T> e, Action<T> handler) {
            if (e != null) {
                e.mHandlers = (Action<T>)Delegate.Remove(e.mHandlers, handler);
            }
            return e;
        }
    }

    //================================================================
    // Same as Event, for handlers taking two arguments.
    //================================================================
    public class Event<T1, T2>
    {
        private Action<T1, T2> mHandlers;

        public Event() {
        }

        private Event(Action<T1, T2> handlers) {
            mHandlers = handlers;
        }

        internal void raise(T1 arg1, T2 arg2) {
            var handlers = mHandlers;
            if (handlers != null) {
                handlers(arg1, arg2);
            }
        }

        public static Event<T1, T2> operator +(Event<T1, T2> e, Action<T1, T2> handler) {
            if (e == null) {
                return new Event<T1, T2>(handler);
            }
            e.mHandlers = (Action<T1, T2>)Delegate.Combine(e.mHandlers, handler);
            return e;
        }

        public static Event<T1, T2> operator -(Event<T1, T2> e, Action<T1, T2> handler) {
            if (e != null) {
                e.mHandlers = (Action<T1, T2>)Delegate.Remove(e.mHandlers, handler);
            }
            return e;
        }
    }

    //================================================================
    public static class EventExtensions
    {
        /// <summary>
        /// Fires the event if there is one; a null event (no handler ever added) does nothing.
        /// The instance methods are named raise, so every fire call lands here.
        /// </summary>
        public static void fire(this Event e) {
            if (e != null) {
                e.raise();
            }
        }

        public static void fire<T>(this Event<T> e, T arg) {
            if (e != null) {
                e.raise(arg);
            }
        }

        public static void fire<T1, T2>(this Event<T1, T2> e, T1 arg1, T2 arg2) {
            if (e != null) {
                e.raise(arg1, arg2);
            }
        }
    }
}
