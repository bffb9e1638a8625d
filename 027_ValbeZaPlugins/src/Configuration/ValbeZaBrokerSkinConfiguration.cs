/*
 * Reuses every workspace attribute and element unchanged for a skin entry.
 */
using System.Xml.Serialization;

namespace ValbeZa.Plugins.Configuration
{
    public sealed class ValbeZaBrokerSkinConfiguration : ValbeZaBrokerWorkspaceConfiguration
    {
    }
}
