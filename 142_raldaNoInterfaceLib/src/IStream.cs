/*
 * Declares the common stream surface: an identifier and a stopped event.
 */
using System;

namespace raldaNo.InterfaceLib
{
    public interface IStream
    {
        event EventHandler Stopped;

        String Identifier { get; }
    }
}
