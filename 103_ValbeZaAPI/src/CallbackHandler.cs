using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Holds the release callbacks of objects that keep threads or connections open (a feed's event reader); they run
    /// once, when the program ends.
    /// </summary>
    public sealed class CallbackHandler
    {
        private static readonly CallbackHandler Instance = new CallbackHandler();
        private readonly List<Action<IGuiManager>> _listeners = new List<Action<IGuiManager>>();

        private CallbackHandler()
        {
            AppDomain.CurrentDomain.ProcessExit += (s, e) => Release();
        }

        public static CallbackHandler GetInstance() => Instance;

        public void RegisterGarbageCollectionListener(Action<IGuiManager> listener)
        {
            lock (_listeners)
                _listeners.Add(listener);
        }

        private void Release()
        {
            Action<IGuiManager>[] listeners;
            lock (_listeners)
            {
                listeners = _listeners.ToArray();
                _listeners.Clear();
            }
            foreach (var listener in listeners)
                listener(Core.Instance?.GuiManager);
        }
    }
}
