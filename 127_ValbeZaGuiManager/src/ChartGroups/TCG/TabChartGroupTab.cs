/*
 * Supplies the tab page for a tab chart group and the serialisable types the group saves and
 * templates with. A tab holds one instrument and builds its chart list once, through a stored
 * factory, either at construction or on first use. Instrument-changing calls load the list first,
 * pass the change to it and then update the tab caption. The tab also tracks instrument changes
 * that the chart list reports itself. Tab colour is persisted as an HTML colour string, while
 * chart state is saved by the group.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValbeZa.GuiManager.ChartGroups.TCG
{
    /// <summary>
    /// Pairs the tab's starting instrument with the factory that InitListOfCharts runs at most
    /// once.
    /// </summary>
    internal class ListOfChartsBaseCreator
    {
        internal readonly Func<ListOfChartsBase> Creator;
        internal readonly IInstrument Instrument;

        public ListOfChartsBaseCreator(IInstrument instrument, Func<ListOfChartsBase> creatorFunc)
        {
            Instrument = instrument;
            Creator = creatorFunc;
        }
    }

    internal sealed class TabChartGroupTab : NTabPage, IControlHost
    {
        private Color tabBackgroundColor;
        private ListOfChartsBase listOfCharts;
        private IInstrument instrument;
        private ITimeFrame timeFrame;
        private Action strategyRunner;
        private readonly ListOfChartsBaseCreator creator;
        private readonly TabChartGroup chartGroup;

        public Color TabBackgroundColor
        {
            get { return tabBackgroundColor; }
            // Sets both the field and the page's BackColor, so Save writes back the colour that is
            // shown.
            set { BackColor = tabBackgroundColor = value; }
        }

        public IEnumerable<IChart> Charts
        {
            // Empty until the list is loaded.
            get { return listOfCharts == null ? Enumerable.Empty<IChart>() : listOfCharts.Charts; }
        }

        public ListOfChartsBase ListOfCharts
        {
            get { return listOfCharts; }
            private set { listOfCharts = value; }
        }

        public IInstrument Instrument
        {
            get { return instrument; }
            private set { throw new WorkspaceException("You can not set the Instrument of Tab chart group tabs"); }
        }

        public ITimeFrame TimeFrame
        {
            // A time frame set through SetInstrument wins. Otherwise the first chart request
            // carrying a time frame is used, and null is returned before loading.
            get { return timeFrame ?? Charts.Select(c => c.HistoryRequest?.TimeFrame).FirstOrDefault(f => f != null); }
            private set { throw new WorkspaceException("You can not set the TimeFrame of TabChartGroups tabs"); }
        }

        public Action StrategyRunner
        {
            // Invoked only when the list is first built. A runner set after loading is not run by
            // InitListOfCharts.
            get { return strategyRunner; }
            set { strategyRunner = value; }
        }

        /// <summary>
        /// A lazily loaded tab creates its chart list when it is first shown (InitListOfCharts).
        /// </summary>
        public TabChartGroupTab(TabChartGroup chartGroup, bool isLazyLoading, ListOfChartsBaseCreator creator)
        {
            this.chartGroup = chartGroup;
            this.creator = creator;
            instrument = creator.Instrument;
            Text = instrument == null ? string.Empty : instrument.ToString();
            // An eager tab loads during construction, after chartGroup and creator are assigned,
            // because the factory may need them.
            if (!isLazyLoading)
                InitListOfCharts();
        }

        internal void InitListOfCharts()
        {
            // This guard makes loading idempotent, so the factory runs at most once per tab.
            if (listOfCharts != null)
                return;
            ListOfCharts = creator.Creator();
            listOfCharts.Dock = DockStyle.Fill;
            DefineListOfChartEvents(listOfCharts);
            Controls.Add(listOfCharts);
            // The runner fires only after the list exists and has been added to the page.
            StrategyRunner?.Invoke();
        }

        private void DefineListOfChartEvents(ListOfChartsBase listOfChartsBase)
        {
            listOfChartsBase.ChartRequestChanged += (s, e) =>
            {
                // Reacts only when the list reports a new request for a different instrument,
                // keeping the tab's instrument and caption in step.
                if (e.Val2?.Instrument != null && Equals(instrument, e.Val2.Instrument) == false)
                    InitListOfCharts_Instrument_InstrumentChanged(e.Val2.Instrument);
            };
        }

        private void InitListOfCharts_Instrument_InstrumentChanged(IInstrument instrument)
        {
            this.instrument = instrument;
            Text = instrument == null ? string.Empty : instrument.ToString();
        }

        public void SetInstrument(Instrument instrument, IControl initiator)
        {
            // Loads first, so that a lazy tab has a list to change.
            InitListOfCharts();
            listOfCharts.SetInstrument(instrument, initiator);
            InitListOfCharts_Instrument_InstrumentChanged(instrument);
        }

        public void SetInstrument(IInstrument inst, ITimeFrame timeFrame, IControl initiator)
        {
            InitListOfCharts();
            // Stored before the change, so TabChartGroupTab.TimeFrame reports it.
            this.timeFrame = timeFrame;
            // The casts yield null when the values are not the concrete Instrument or TimeFrame
            // types.
            listOfCharts.SetInstrument(inst as Instrument, timeFrame as TimeFrame, initiator);
            InitListOfCharts_Instrument_InstrumentChanged(inst);
        }

        public int Id
        {
            get { return GetHashCode(); }
        }

        public bool IsWindow
        {
            get { return false; }
        }

        public bool IsValid
        {
            get { return !IsDisposed; }
        }

        public bool IsActive
        {
            get { return Selected; }
        }

        public Icon Icon {
            get { return null; }
            set { }
        }

        public bool CanActivate
        {
            get { return !IsDisposed; }
        }

        string IControlHost.Text
        {
            get { return Text; }
            set { Text = value; }
        }

        public void Activate()
        {
            // If the parent is not a TabControl, only the group's host is activated.
            var tabControl = Parent as TabControl;
            if (tabControl != null)
                tabControl.SelectedTab = this;
            chartGroup.ControlHost?.Activate();
        }

        /// <summary>
        /// Closes the charts of the tab and takes the tab out of its group.
        /// </summary>
        public void Close()
        {
            // Charts close before the page is removed and disposed. Disposal is what the group's
            // Tabs filter checks.
            listOfCharts?.OnClosed();
            Parent?.Controls.Remove(this);
            Dispose();
        }

        public TabChartGroupTabWorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> states)
        {
            // Only the colour is kept here; the group saves the charts separately.
            return new TabChartGroupTabWorkspaceItemState { TabBackgroundColor = TabBackgroundColor };
        }
    }

    [Serializable]
    public class TabChartGroupTabWorkspaceItemState
    {
        private Color tabBackgroundColor;

        /// <summary>
        /// Color is not written directly; XML uses the string property below instead.
        /// </summary>
        [XmlIgnore]
        public Color TabBackgroundColor
        {
            get { return tabBackgroundColor; }
            set { tabBackgroundColor = value; }
        }

        [XmlAttribute("TabBackgroundColor")]
        public string TabBackgroundColorString
        {
            // ColorTranslator.ToHtml gives an empty string for Color.Empty, a name for named
            // colours and "#RRGGBB" otherwise, so alpha is not kept.
            get { return ColorTranslator.ToHtml(tabBackgroundColor); }
            // A missing or empty attribute reads back as Color.Empty, which the group treats as no
            // saved colour.
            set { tabBackgroundColor = string.IsNullOrEmpty(value) ? Color.Empty : ColorTranslator.FromHtml(value); }
        }
    }

    public class TabChartGroupTemplateItem : ChartGroupTemplateItemBase
    {
        public TabChartGroupTemplateItem()
        {
        }

        private TabChartGroupTemplateItem(TabChartGroupTemplateItem source)
        {
            Name = source.Name;
            // The list template is copied by Clone, and a null template stays null.
            ListOfChartTemplate = source.ListOfChartTemplate?.Clone() as TemplateItem;
        }

        public override object Clone()
        {
            return new TabChartGroupTemplateItem(this);
        }
    }

    public abstract class ChartGroupTemplateItemBase : TemplateItem
    {
        private TemplateItem listOfChartTemplate;

        protected ChartGroupTemplateItemBase()
        {
        }

        /// <summary>
        /// Copies the name and a clone of the chart list template (the list and gallery group templates' Clone).
        /// </summary>
        protected ChartGroupTemplateItemBase(ChartGroupTemplateItemBase source)
        {
            Name = source.Name;
            ListOfChartTemplate = source.ListOfChartTemplate?.Clone() as TemplateItem;
        }

        public TemplateItem ListOfChartTemplate
        {
            get { return listOfChartTemplate; }
            set { listOfChartTemplate = value; }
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
            get { return isGalleryMode; }
            set { throw new WorkspaceException("TabsChartGroup does not support the gallery mode!"); }
        }

        /// <summary>
        /// One chart list state per tab, in tab order, matched by index with TabStates.
        /// </summary>
        public List<ListOfChartsWorkspaceItemState> Charts
        {
            get { return charts; }
            set { charts = value; }
        }

        public List<string> LazyInstrumentSymbolForTabs
        {
            get { return lazyInstrumentSymbolForTabs; }
            set { lazyInstrumentSymbolForTabs = value; }
        }

        [XmlAttribute]
        public int SelectedTabIndex
        {
            get { return selectedTabIndex; }
            set { selectedTabIndex = value; }
        }

        public List<string> ReloadInstrumentListIds
        {
            get { return reloadInstrumentListIds; }
            set { reloadInstrumentListIds = value; }
        }

        public List<TabChartGroupTabWorkspaceItemState> TabStates
        {
            get { return tabStates; }
            set { tabStates = value; }
        }

        [XmlAttribute]
        public bool IsSingleInstrument
        {
            get { return isSingleInstrument; }
            set { isSingleInstrument = value; }
        }
    }
}
