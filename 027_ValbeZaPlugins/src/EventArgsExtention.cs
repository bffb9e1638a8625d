/*
 * Lets an event of EventArgs<T> be raised with a bare value: a null handler, meaning no
 * subscribers, is a no-op; otherwise the value is wrapped in a new EventArgs<T>.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Should contains extensions for EventArgs class
    /// </summary>
    public static class EventArgsExtention
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Invoke<T>(this EventHandler<ValbeZa.Plugins.EventArgs<T>> handler, object sender, T val)
        {
            if (handler != null)
                handler(sender, new EventArgs<T>(val));
        }
    }
}
