using System;
using System.Reflection;
using ValbeZa.Core;
using ValbeZa.CoreHost;

namespace ValbeZa.BronceCore
{
    /// <summary>
    /// Hosts the core for ValbeZa.exe: Load creates the core and runs its start, Run runs the GUI
    /// until the main window closes.
    /// </summary>
    public sealed class CoreHost : ICoreHost
    {
        private ACore _core;

        public CoreHostType CoreHostType
        {
            get { return CoreHostType.Free; }
        }

        public string Description
        {
            get { return _core != null ? _core.Description : "ValbeZa core host"; }
        }

        /// <summary>
        /// Null keeps the program's own loader (Assembly.LoadFrom).
        /// </summary>
        public Func<string, Assembly> GetAssemblyLoader()
        {
            return null;
        }

        public void Load(string[] args)
        {
            _core = new ACore();
            _core.Load(args);
        }

        public void Run()
        {
            _core.Run();
        }
    }
}
