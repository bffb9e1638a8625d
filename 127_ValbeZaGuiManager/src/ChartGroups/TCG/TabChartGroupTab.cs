using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.DTO;
using ValbeZa.Plugins;
using ValbeZa.UserControls.Main;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
    internal class ListOfChartsBaseCreator
    {
        internal readonly Func<ListOfChartsBase> Creator;
        internal readonly IInstrument Instrument;

        public ListOfChartsBaseCreator(IInstrument instrument, Func<ListOfChartsBase> creatorFunc)
        {
        }
    }

    /// <summary>
    /// One tab page of a tab chart group; it hosts a chart list and carries its own background
    /// colour.
    /// </summary>
    internal sealed class TabChartGroupTab : NTabPage, IControlHost
    {
        private Color tabBackgroundColor;
        private ListOfChartsBase listOfCharts;
        private IInstrument instrument;
        private ITimeFrame timeFrame;
        private Action strategyRunner;
        /// <summary>
        /// Set once at construction; holds the instrument and factory used to build the tab's chart
        /// list.
        /// </summary>
        private readonly ListOfChartsBaseCreator creator;

        public Color TabBackgroundColor
        {
            get { return tabBackgroundColor; }
            // Updates the stored colour and the page's BackColor together, so the saved colour and
            // the shown colour cannot drift apart.
            set { BackColor = tabBackgroundColor = value; }
        }

        public IEnumerable<IChart> Charts
        {
            get { return null; }
        }

        public ListOfChartsBase ListOfCharts
        {
            get { return null; }
            private set { }
        }

        public IInstrument Instrument
        {
            get { return null; }
            // Tabs reject any attempt to assign an instrument through this setter with a
            // WorkspaceException.
            private set { throw new WorkspaceException("You can not set the Instrument of Tab chart group tabs"); }
        }

        public ITimeFrame TimeFrame
        {
            get { return null; }
            // The time frame cannot be assigned through this setter either; it throws a
            // WorkspaceException.
            private set { throw new WorkspaceException("You can not set the TimeFrame of TabChartGroups tabs"); }
        }

        public Action StrategyRunner
        {
            get { return null; }
            set { }
        }

        public TabChartGroupTab(TabChartGroup chartGroup, bool isLazyLoading, ListOfChartsBaseCreator creator)
        {
        }

        internal void InitListOfCharts()
        {
        }

        private void DefineListOfChartEvents(ListOfChartsBase listOfChartsBase)
        {
        }

        private void InitListOfCharts_Instrument_InstrumentChanged(IInstrument instrument)
        {
        }

        public void SetInstrument(Instrument instrument, IControl initiator)
        {
        }

        public void SetInstrument(IInstrument inst, ITimeFrame timeFrame, IControl initiator)
        {
        }

        public int Id
        {
            get { return 0; }
        }

        public bool IsWindow
        {
            get { return false; }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public bool IsActive
        {
            get { return true; }
        }

        public Icon Icon {
            get { return null; }
            set { }
        }

        public bool CanActivate
        {
            get { return true; }
        }

        string IControlHost.Text
        {
            get { return null; }
            set { }
        }

        public void Activate()
        {
        }

        public void Close()
        {
        }

        /// <summary>
        /// The states dictionary is passed in so the tab can look up state already built for
        /// workspace items.
        /// </summary>
        public TabChartGroupTabWorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            return null;
        }
    }

    /// <summary>
    /// Per-tab saved state; for now it holds only the tab background colour.
    /// </summary>
    [Serializable]
    public class TabChartGroupTabWorkspaceItemState
    {
        private Color tabBackgroundColor;

        /// <summary>
        /// Color has no direct XML form, so it is left out here and written through
        /// TabBackgroundColorString.
        /// </summary>
        [XmlIgnore]
        public Color TabBackgroundColor
        {
            get { return tabBackgroundColor; }
            set { tabBackgroundColor = value; }
        }

        /// <summary>
        /// Saves the colour as a string in an XML attribute with the same name as the Color
        /// property.
        /// </summary>
        [XmlAttribute("TabBackgroundColor")]
        public string TabBackgroundColorString
        {
            get { return null; }
            set { }
        }
    }

    /// <summary>
    /// Template item used to rebuild a tab chart group.
    /// </summary>
    public class TabChartGroupTemplateItem : ChartGroupTemplateItemBase
    {
        public TabChartGroupTemplateItem()
        {
        }

        /// <summary>
        /// Private copy constructor used by Clone to copy the fields of an existing template item.
        /// </summary>
        private TabChartGroupTemplateItem(TabChartGroupTemplateItem source)
        {
        }

        public override object Clone()
        {
            return null;
        }
    }

    /// <summary>
    /// Base for chart group templates; holds the template used to rebuild each chart list.
    /// </summary>
    public abstract class ChartGroupTemplateItemBase : TemplateItem
    {
        private TemplateItem listOfChartTemplate;

        public TemplateItem ListOfChartTemplate
        {
            get { return null; }
            set { }
        }
    }

    [Serializable]
    public class TabChartGroupWorkspaceItemState : WorkspaceItemState
    {
        private bool isGalleryMode;
        private List<ListOfChartsWorkspaceItemState> charts;
        private List<string> lazyInstrumentSymbolForTabs;
        private int selectedTabIndex;
        private List<string> reloadInstrumentListIds;
        private List<TabChartGroupTabWorkspaceItemState> tabStates;
        private bool isSingleInstrument;

        public override Guid PluginId
        {
            get { return GuiManager.PluginId; }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool IsGalleryMode
        {
            get { return true; }
            // Tab chart groups do not support gallery mode, so assigning this property always
            // throws a WorkspaceException.
            set { throw new WorkspaceException("TabsChartGroup does not support the gallery mode!"); }
        }

        public List<ListOfChartsWorkspaceItemState> Charts
        {
            get { return null; }
            set { }
        }

        public List<string> LazyInstrumentSymbolForTabs
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Saved as an XML attribute so the selected tab can be restored when the layout is loaded.
        /// </summary>
        [XmlAttribute]
        public int SelectedTabIndex
        {
            get { return 0; }
            set { }
        }

        public List<string> ReloadInstrumentListIds
        {
            get { return null; }
            set { }
        }

        public List<TabChartGroupTabWorkspaceItemState> TabStates
        {
            get { return null; }
            set { }
        }

        [XmlAttribute]
        public bool IsSingleInstrument
        {
            get { return true; }
            set { }
        }
    }
}
