using System;
using System.Xml.Serialization;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("ValbeZa.Tests")]

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// Saved drawing properties of one drawing type, which the drawing property panels load (LoadFromWorkspace).
    /// Written for them from the class of the Elliott-wave view's file, which stays out of the build; only the
    /// member they read.
    /// </summary>
    [Serializable]
    public class DrawingPropertiesWorkspaceItem
    {
        [XmlElement]
        public DrawingPropTag DpTag { get; set; }
    }
}
