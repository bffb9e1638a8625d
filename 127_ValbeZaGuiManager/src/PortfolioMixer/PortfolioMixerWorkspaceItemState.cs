/*
 * The saved state of one portfolio mixer workspace item, shaped for XmlSerializer. Scalar
 * properties are written as attributes and TimeFrame as a child element. PluginId is not stored
 * and always reports GuiManager.PluginId.
 */
using System;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager.PortfolioMixer
{
    /// <summary>
    /// Stores and retrives state of PorfolioMixer item
    /// </summary>
    public class PortfolioMixerWorkspaceItemState : WorkspaceItemState 
    {
        public override Guid PluginId 
        { 
            get { return GuiManager.PluginId; } 
        }


        /// <summary>
        /// Plain XML attributes hold the ids, entry and exit strings, and layout flags, read back
        /// as written.
        /// </summary>
        [XmlAttribute]
        public int WatchId { get; set; }

        [XmlAttribute]
        public int ChartId { get; set; }

        [XmlAttribute]
        public string GlobalEntry{ get; set; }

        [XmlAttribute]
        public string GlobalExit { get; set; }

        /// <summary>
        /// XmlSerializer skips writing an attribute whose value equals its DefaultValue, so 0 is
        /// not written and reads back as 0.
        /// </summary>
        [XmlAttribute]
        [Obsolete("use TimeFrame instead")]
        [System.ComponentModel.DefaultValue(0)]
        public int Interval { get; set; }

        /// <summary>
        /// Like Interval, the default periodicity is left out of the XML and read back as the enum
        /// default.
        /// </summary>
        [XmlAttribute]
        [Obsolete("use TimeFrame instead")]
        [System.ComponentModel.DefaultValue(default(DatafeedHistoryPeriodicity))]
        public DatafeedHistoryPeriodicity Periodicity { get; set; }

        /// <summary>
        /// An interval instance archetype, 
        /// from which all the charts intervals are clonned.
        /// </summary>
        [XmlElement]
        public TimeFrame TimeFrame { get; set; }


        [XmlAttribute]
        public bool IsShowSingleEquities { get; set; }
        
        [XmlAttribute]
        public bool IsVertical { get; set; }

        /// <summary>
        /// The distance is stored as a float.
        /// </summary>
        [XmlAttribute]
        public float SplitterDistance { get; set; }

        [XmlAttribute]
        public bool IsRealtimeMode { get; set; }

        /// <summary>
        /// Group name
        /// </summary>
        [XmlAttribute]
        public string InstrumentListName { get; set; }
    }
}
