/*
 * Saved workspace state for a signals viewer. It reports the plugin manager's id and stores a
 * chart group id and a shared data provider category id, both written as XML attributes.
 */
using System;
using ValbeZa.Controls;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using ValbeZa.Helper;
using ValbeZa.ZendaRia.ZendaRiaServices;

using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.ZendaRia.Controls.SharedData
{
    public class ZendaRiaSignalsViewerWorspaceItemState : ValbeZa.Plugins.WorkspaceItemState
    {

        public override System.Guid PluginId
        {
            get
            {
                return ValbeZa.ZendaRia.ZendaRiaManager.PluginId;
            }
        }
        /// <summary>
        /// Zero until set, and the XmlAttribute on the property writes it as an attribute, not a
        /// child element.
        /// </summary>
        private int _ListChartGroupId = 0;

        [System.Xml.Serialization.XmlAttribute]
        public int ListChartGroupId
        {
            get
            {
                return this._ListChartGroupId;
            }
            set
            {
                this._ListChartGroupId = value;
            }
        }

        /// <summary>
        /// Text that is null by default; while it is null, XmlSerializer leaves this attribute out
        /// of the output.
        /// </summary>
        private string _SharedDataProviderCategoryId = null;

        [System.Xml.Serialization.XmlAttribute]
        public string SharedDataProviderCategoryId
        {
            get
            {
                return this._SharedDataProviderCategoryId;
            }
            set
            {
                this._SharedDataProviderCategoryId = value;
            }
        }



        /// <summary>
        /// Initializes a new instance of the ZendaRiaSignalsViewerWorspaceItemState class.
        /// </summary>
        public ZendaRiaSignalsViewerWorspaceItemState()
        {
        }
    }

}
