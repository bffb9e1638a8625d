/*
 * Saved workspace state for a webinars view. It reports the plugin manager's id and keeps the
 * webinars grid layout. It also keeps which listing to show, which starts as Upcoming.
 */
using System;
using ValbeZa.Controls;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using ValbeZa.Helper;
using ValbeZa.ZendaRia.ZendaRiaServices;

namespace ValbeZa.ZendaRia.Controls.Webinars
{
    public sealed class ZendaRiaWebinarsWorkspaceState : ValbeZa.Plugins.WorkspaceItemState
    {
        public override System.Guid PluginId
        {
            get
            {
                return ValbeZa.ZendaRia.ZendaRiaManager.PluginId;
            }
        }
        /// <summary>
        /// Initializes a new instance of the ZendaRiaWebinarsWorkspaceState class.
        /// </summary>
        public ZendaRiaWebinarsWorkspaceState()
        {
        }
        /// <summary>
        /// Null until a grid layout is stored.
        /// </summary>
        private ValbeZa.Helper.DGVState _WebinarsGridState = null;

        public ValbeZa.Helper.DGVState WebinarsGridState
        {
            get
            {
                return this._WebinarsGridState;
            }
            set
            {
                this._WebinarsGridState = value;
            }
        }
        /// <summary>
        /// Defaults to Upcoming, so XML without this attribute loads with upcoming webinars
        /// selected.
        /// </summary>
        private ZendaRiaWebinarsListingType _WebinarsListingType = ZendaRiaWebinarsListingType.Upcoming;

        [System.Xml.Serialization.XmlAttribute]
        public ValbeZa.ZendaRia.ZendaRiaServices.ZendaRiaWebinarsListingType WebinarsListingType
        {
            get
            {
                return _WebinarsListingType;
            }
            set
            {
                _WebinarsListingType = value;
            }
        }

    }

}
