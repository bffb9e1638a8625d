/*
 * An ApplicationException subclass that adds no members of its own.
 */
using System;

namespace ValbeZa.RealtimeManager.ReplayData
{
    internal class StoreNotFoundException : ApplicationException
    {
    }
}
