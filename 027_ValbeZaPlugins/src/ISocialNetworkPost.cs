/*
 * A post's document and the channels it targets, both settable.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
    public interface ISocialNetworkPost
    {
        IDocument Document { get; set; }
        IList<ISocialChannel> Channels { get; set; }
    }
}
