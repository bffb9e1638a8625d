using System;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValmeTor.PreferenceManager;

namespace ValmeTor.Gold.AnalyzerEscort
{
    /// <summary>
    /// The analyzer-escort add-on of a core: the setup manager whose session escorts its columns run, and the
    /// columns that show them. Its id keys the dynamic scanner's workspace state.
    /// </summary>
    public sealed class AnalyzerEscortManager : PluginBaseImpl
    {
        public static readonly Guid PluginId = new Guid("6C1B2E7A-3D84-4F0B-9E55-0A41C7D2B961");

        private static readonly Dictionary<ICore, AnalyzerEscortManager> managers = new Dictionary<ICore, AnalyzerEscortManager>();
        private readonly List<AnalyzerEscortColumn> columns = new List<AnalyzerEscortColumn>();

        public override Guid Id => PluginId;
        public override string Name => "Analyzer Escort";

        public SetupManager SetupManager { get; private set; }

        /// <summary>
        /// The core's manager, created with its setup manager on first use.
        /// </summary>
        public static AnalyzerEscortManager Get(ICore core)
        {
            lock (managers)
            {
                AnalyzerEscortManager manager;
                if (!managers.TryGetValue(core, out manager))
                {
                    manager = new AnalyzerEscortManager();
                    manager.Init(core);
                    manager.SetupManager = new SetupManager(core);
                    managers[core] = manager;
                }
                return manager;
            }
        }

        /// <summary>
        /// The columns that run the escorts of the given session.
        /// </summary>
        public IList<AnalyzerEscortColumn> GetColumns(string session)
        {
            lock (columns)
                return columns.FindAll(c => c.Session == session);
        }

        internal void Register(AnalyzerEscortColumn column)
        {
            lock (columns)
                if (!columns.Contains(column))
                    columns.Add(column);
        }

        internal void Unregister(AnalyzerEscortColumn column)
        {
            lock (columns)
                columns.Remove(column);
        }
    }
}
