/*
 * Base stream contract: an identifier plus reconnect and stop events.
 */
using System;

namespace raldaNo.InterfaceLib
{
    public interface IStream
    {
        event EventHandler Reconnecting;

        event EventHandler Reconnected;

        event EventHandler Stopped;

        string Identifier { get; }
    }

}
