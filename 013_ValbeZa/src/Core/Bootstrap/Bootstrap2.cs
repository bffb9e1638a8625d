/*
 * Defines an internal class that exposes a read-only integer Version field.
 */
using System;
using System.Collections.Concurrent;
using ValbeZa.Plugins;

namespace Core.Bootstrap
{
    internal class Bootstrap2
    {
        public readonly int Version;

        public Bootstrap2(int version)
        {
        }
    }
}
