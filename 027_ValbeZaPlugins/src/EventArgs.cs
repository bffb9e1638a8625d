/*
 * Generic event payloads: one value, a pair of values, and an old/new pair for change
 * notifications. Each class keeps its values in private fields exposed through read-write
 * properties. A parameterless constructor leaves them at default(T), and handlers may overwrite
 * them.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Binary serialization through [Serializable] also needs T itself to be serializable;
    /// otherwise serializing an instance throws SerializationException.
    /// </summary>
    [Serializable]
    public class EventArgs<T> : EventArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventArgs()
            : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventArgs(T val)
            : base()
        {
            _val = val;
        }

        private T _val;
        public T Value
        {
            // The setter is public and a multicast event passes one instance to every subscriber,
            // so a change made by one handler is seen by the handlers that run after it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _val; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _val = value; }
        }
    }

    [Serializable]
    public class EventArgs<T1, T2> : EventArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventArgs()
            : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public EventArgs(T1 val1, T2 val2)
            : base()
        {
            _val1 = val1;
            _val2 = val2;
        }

        private T1 _val1;
        public T1 Val1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _val1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _val1 = value; }
        }

        private T2 _val2;
        public T2 Val2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _val2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _val2 = value; }
        }
    }

    [Serializable]
    public class UpdateEventArgs<T> : EventArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateEventArgs()
            : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UpdateEventArgs(T old, T @new)
            : base()
        {
            _old = old;
            _new = @new;
        }

        private T _old;
        public T Old
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _old; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _old = value; }
        }

        private T _new;
        public T New
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _new; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _new = value; }
        }
    }
}
