using System;
using System.Threading.Tasks;

namespace ValbeZa.Core
{
    public partial class ACore
    {
        /// <summary>
        /// Types the configuration file may hold beside its own: the registered workspace states.
        /// </summary>
        public Type[] XmlConfigurationExtraTypes
        {
            get { return ValbeZa.Plugins.BaseWorkspaceItemState.RegisteredTypes; }
        }

        /// <summary>
        /// Reads the configuration again on a worker thread.
        /// </summary>
        public void ReloadConfigurationThreaded()
        {
            Task.Run(() => LoadConfiguration());
        }
    }
}
