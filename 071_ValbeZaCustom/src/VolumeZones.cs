using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Volume Zones.
    /// </summary>
    [Description("Volume Zones")]
    public class VolumeZones : Indicator
    {
    }
}
