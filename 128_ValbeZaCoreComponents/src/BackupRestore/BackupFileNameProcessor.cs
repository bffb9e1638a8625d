using System;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.BackupRestore
{
    internal sealed class BackupFileNameProcessor
    {
        private readonly ICore _core;

        public BackupFileNameProcessor(ICore core)
        {
            _core = core;
        }

        public string GenerateName()
        {
            return null;
        }

        /// <summary>
        /// Always reports success and hands back a default timestamp and a null version, so callers
        /// cannot use the result to turn away foreign files.
        /// </summary>
        public bool TryParse(string fileName, out DateTime timestamp, out Version version)
        {
            timestamp = default(DateTime);
            version = default(Version);
            return true;
        }
    }
}
