using System.IO;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// Where this installation keeps its history databases: "History_V2" under the core's data
    /// directory. The history manager sets it up when the core inits it.
    /// </summary>
    internal sealed class ATHelper
    {
        private readonly ICore _core;

        private ATHelper(ICore core)
        {
            _core = core;
        }

        public static ATHelper Instance { get; private set; }

        public static void Init(ICore core)
        {
            Instance = new ATHelper(core);
        }

        public ICore Core => _core;

        public static string LocalDataPath => Instance._core.GetDataDirectory();

        /// <summary>
        /// The history folder the settings name; "History_V2" under the data directory by default.
        /// </summary>
        public string HistoryDirectory { get; set; }

        public string OEMHomePath => HistoryDirectory ?? Path.Combine(_core.GetDataDirectory(), "History_V2");

        public string OEMHomePathWoData => OEMHomePath;

        public string OEMFolder => OEMHomePath;

        public TradinghubBrokerInfo? BrokerInfo { get; set; }
    }
}
