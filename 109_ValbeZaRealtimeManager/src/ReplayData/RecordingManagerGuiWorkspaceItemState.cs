using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.RealtimeManager.ReplayData;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// Serializable state of the replay data manager workspace item.
    /// </summary>
    [Serializable]
    public class RecordingManagerGuiWorkspaceItemState : WorkspaceItemState
    {
        /// <summary>
        /// Ties the saved state to the realtime manager plugin.
        /// </summary>
        public override Guid PluginId
        {
            get
            {
                return RealtimeManager.PluginId;
            }
        }

        /// <summary>
        /// Null means no grid layout was saved, and the panel keeps its designer layout.
        /// </summary>
        private DGVState dgv;

        /// <summary>
        /// Gets/sets the state of the data grid
        /// </summary>
        [DefaultValue(null)]
        public DGVState DGV
        {
            get
            {
                return dgv;
            }
            set
            {
                dgv = value;
            }
        }

        /// <summary>
        /// Defaults to true, matching the DefaultValue attribute, so the default is omitted when
        /// serialized as XML.
        /// </summary>
        private bool isDefaultCaption=true;
        /// <summary>
        /// Gets/sets whether the default caption is used
        /// </summary>
        [XmlAttribute]
        [DefaultValue(true)]
        public bool IsDefaultCaption
        {
            get
            {
                return isDefaultCaption;
            }
            set
            {
                isDefaultCaption = value;
            }
        }
    }
}
