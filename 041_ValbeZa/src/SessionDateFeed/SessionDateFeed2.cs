/*
 * A managed worker that exposes its session-date list directly; the list starts empty and can be
 * changed through that reference. RecoveredOrders returns null.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using Core.Lifecycle;

namespace SessionDateFeed
{
    internal sealed class SessionDateFeed2 : ManagedWorker
    {
        private readonly List<DateTime> sessionDates;

        public List<DateTime> SessionDates { get { return sessionDates; } }

        public List<RecoveredOrder> RecoveredOrders { get { return null; } }

        public SessionDateFeed2()
        {
            sessionDates = new List<DateTime>();
        }
    }
}
