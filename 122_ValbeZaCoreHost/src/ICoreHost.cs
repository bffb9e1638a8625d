/*
 * Defines what a host exposes: a tier from a fixed enum, a description, a function that returns an
 * Assembly from a string, and Load and Run methods.
 */
using System;
using System.Reflection;

namespace ValbeZa.CoreHost
{
    public enum CoreHostType
    {
        /// <summary>
        /// Free has the value zero, so it is what an unset CoreHostType holds by default.
        /// </summary>
        Free,
        Base,
        Discovery,
        Centaurus,
        Andromeda,
        Galaxy,
        Universe,
    }

    public interface ICoreHost
    {
        CoreHostType CoreHostType { get; }

        string Description { get; }

        Func<string, Assembly> GetAssemblyLoader();

        void Load(string[] args);

        void Run();
    }
}
