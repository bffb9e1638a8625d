/*
 * Plugin that resets TV streams and lists the default ones.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface ITVStreamsManager : IPlugin
    {
        void ResetTvStreams();
        IEnumerable<NavigateUrl> GetDefaultTvStreams();
    }
}
