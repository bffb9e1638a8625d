using ValbeZa.Plugins;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// Writes the zalveTro requests and their replies to the core's log, under the zalveTro source.
    /// </summary>
    public sealed class zalveTroRequestLogger
    {
        private readonly ICore _core;

        public zalveTroRequestLogger(ICore core)
        {
            _core = core;
        }

        public void Debug(string message)
        {
            _core?.Log?.Info(InfoLogLevel.Info, LogSources.zalveTro, message);
        }

        public void Warn(string message)
        {
            _core?.Log?.Info(InfoLogLevel.Warning, LogSources.zalveTro, message);
        }
    }
}
