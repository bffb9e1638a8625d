/*
 * Shows the calendars view: a navigation list of calendar types on the left and, on the right, the
 * chosen calendar's grid with a period toolbar and, for the economic calendar only, a column of
 * country toggle buttons. The constructor builds the grid controls and restores the period,
 * country filter and calendar type from a saved state. Choosing a type in the navigation swaps
 * which loader the grid panel shows and the toolbar drives. On load, one button per country and
 * currency is built from an embedded JSON resource. The checked buttons are joined into the
 * economic calendar's countries filter and are written back into the workspace state on save;
 * closing the view notifies the manager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using ValbeZa.Plugins.Features;
using ValbeZa.UserControls;
using ValbeZa.FinancialCalendars;
using EconomicCalendarControls;
using FinancialCalendarControls;
using GridLoaders;
using GridLoadersAlt;
using LoadableData;
using Nevron.UI.WinForm.Controls;

namespace CalendarsWorkspace
{
    internal class FinancialCalendarsControl : AlroniaBaseUserControl, IWorkspaceItem, IControl, ICaptionProvider, ICaptionImageProvider
    {
        private readonly FinancialCalendarsManager _calendarManager;
        /// <summary>
        /// The loader of the current calendar type, always one of the two calendar controls below;
        /// the grid panel and the toolbar are pointed at it together.
        /// </summary>
        private IDataLoader _selectedLoader;
        private EconomicCalendarControl _economicCalendarControl;
        private GridLoadController _gridLoadController;
        private FinancialCalendarControl _financialCalendarControl;
        private GridLoadPanel _gridLoadPanel;
        /// <summary>
        /// When the navigation is collapsed, _splitterDistance keeps the width it had so that
        /// expanding it again restores that width.
        /// </summary>
        private bool _navigationHidden;
        private int _splitterDistance;
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NButton btnOpenWindow;
        private Nevron.UI.WinForm.Controls.NButton btnSelectAll;
        private Nevron.UI.WinForm.Controls.NButton btnHideNavigation;
        private Nevron.UI.WinForm.Controls.NButton btnOpenAsIndicator;
        private CalendarNavigation.CalendarViewControl calendarView;
        private System.Windows.Forms.Panel pnlToolbar;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel pnlCalendars;
        private System.Windows.Forms.FlowLayoutPanel flCalendars;

        #region Constructor

        public FinancialCalendarsControl(FinancialCalendarsManager manager)
        {
            _calendarManager = manager;
            InitializeComponent();
            InitLoaders(null);
        }

        #region Constructor with WorkspaceItemState

        public FinancialCalendarsControl(FinancialCalendarWorkspaceItemState state, FinancialCalendarsManager manager)
        {
            _calendarManager = manager;
            InitializeComponent();
            InitLoaders(state);
        }

        #endregion

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Builds the grids and their toolbar beside the calendars' navigation, restoring the saved state.
        /// </summary>
        private void InitLoaders(FinancialCalendarWorkspaceItemState state)
        {
            // The grid controls are created here rather than in InitializeComponent and are then
            // added to the right-hand split panel next to the country panel.
            _economicCalendarControl = new EconomicCalendarControl(Core.Instance);
            _financialCalendarControl = new FinancialCalendarControl(Core.Instance);
            _gridLoadController = new GridLoadController();
            _gridLoadPanel = new GridLoadPanel();
            pnlCalendars.Dock = DockStyle.Left;
            pnlCalendars.Width = 190;
            splitContainer.Panel2.Controls.Add(_gridLoadController);
            splitContainer.Panel2.Controls.Add(_gridLoadPanel);
            // Keeps the grid panel above the controller in the panel's z-order.
            _gridLoadPanel.BringToFront();
            // The split container starts hidden in InitializeComponent and is shown only after its
            // right panel holds the grids.
            splitContainer.Visible = true;
            // The handler is attached before SelectedCalendar is assigned below, so the initial
            // selection can reach SelectCalendar if the view raises the event for it.
            calendarView.CalendarSelected += (s, e) => SelectCalendar(calendarView.SelectedCalendar);
            // Kept until Init runs on load, because the country buttons whose checked states it
            // holds do not exist yet.
            _savedState = state;
            if (state != null)
            {
                // A saved Unknown period becomes Today; any other saved period is used as it is.
                _gridLoadController.PeriodType = state.PeriodType == CalendarPeriodType.Unknown ? CalendarPeriodType.Today : state.PeriodType;
                // The filter string is restored directly, while the buttons it was built from are
                // only re-checked later in Init.
                _economicCalendarControl.CountriesFilter = state.CountriesFilter;
            }
            // With no saved state the view opens on the economic calendar.
            calendarView.SelectedCalendar = state?.CalendarType ?? CalendarType.Economic;
        }

        /// <summary>
        /// Shows the grid of the calendar type and hands it to the toolbar; the country buttons filter the economic calendar.
        /// </summary>
        private void SelectCalendar(CalendarType type)
        {
            // Only Earnings uses the financial calendar control; every other type falls back to
            // the economic control.
            _selectedLoader = type == CalendarType.Earnings ? (IDataLoader)_financialCalendarControl : _economicCalendarControl;
            _gridLoadPanel.ShowGrid((Control)_selectedLoader);
            _gridLoadController.Loader = _selectedLoader;
            // Country buttons filter only the economic calendar, so their panel is hidden for
            // every other type.
            pnlCalendars.Visible = type == CalendarType.Economic;
        }

        private void OnCountryClick(object sender, EventArgs e)
        {
            var button = (NButton)sender;
            button.Checked = !button.Checked;
            // The filter is rebuilt from all checked buttons, not just this one. For example, with
            // two buttons checked whose SourceURLs are a and b, the filter is "a,b"; with none
            // checked it is an empty string.
            _economicCalendarControl.CountriesFilter = string.Join(",", GetCheckedCalendars().Select(c => c.SourceURL));
        }

        private void Init()
        {
            // Clearing first keeps a repeated load from adding a second set of buttons.
            flCalendars.Controls.Clear();

            var stream = (System.IO.Stream) Assembly.GetExecutingAssembly().GetManifestResourceStream("ValbeZa.FinancialCalendars.Resources.EconSymbols.json");
            // If the resource is missing, the stream is null and the reader throws; OnLoad catches
            // and logs that.
            var json = new System.IO.StreamReader(stream).ReadToEnd();
            var arr = Newtonsoft.Json.Linq.JArray.Parse(json);
            var calendarsNames = new List<CalendarButton>();
            for (var i = 0; i < arr.Count; i++)
            {
                var o = arr[i];
                // Entries without a symbol get no buttons.
                if (o["symbol"] == null)
                    continue;
                var country = o["country"].ToString();
                var abrreviation = o["abbreviation"].ToString();
                var citySymbol = o["symbol"].ToString();
                // One button is made per currency symbol. An entry that lists two currency symbols
                // therefore yields two buttons that show the same country name.
                foreach (var s in o["currency_symbols"].ToArray())
                {
                    var currencyCode = s.ToString();
                    calendarsNames.Add(new CalendarButton()
                    {
                        Country = country,
                        Abbreviation = abrreviation,
                        CitySymbol = citySymbol,
                        CurrencySymbol = currencyCode
                    });
                }
            }

            foreach(var country in calendarsNames)
            {
                var nButton = new NButton()
                {
                    NormalColor = System.Drawing.Color.FromArgb(173, 56, 27),
                    HottrackColor = System.Drawing.Color.FromArgb(174, 160, 154),
                    Tag = country.ToCalendarState(),
                    DockPadding = { Left = 3, Top = 3, Right = 3, Bottom = 3},
                    Margin = new Padding(5, 5, 5, 10)
                };
                flCalendars.Controls.Add(nButton);
                nButton.Text = country.Country;
                nButton.ImageIndex = 0;
                nButton.ImageLayout = ImageLayout.None;
                nButton.ImageAndText = true;
                nButton.Image = country.GetImage();
                
                // The size comes from the measured text and is then widened by 50 pixels, because
                // the button also shows an image.
                nButton.Size = TextRenderer.MeasureText(nButton.Text, nButton.Font);
                nButton.Width += 50;
                nButton.Click += OnCountryClick;
            }
            // Saved checks can only be applied once the buttons above exist; the countries filter
            // itself was already restored in InitLoaders.
            if (_savedState?.CalendarsState != null)
                ApplyCalendarStates(_savedState.CalendarsState);
        }

        protected override void OnLoad(EventArgs e)
        {
            // If Init fails, the error is logged and Opened stays false, which lets the manager
            // open a new view. base.OnLoad still runs in either case.
            try
            {
                Init();
                Opened = true;
            }
            catch (Exception exception)
            {
                Core.Instance.Log.InfoException("FinancialCalendars", exception);
            }
            
            base.OnLoad(e);
        }

        /// <summary>
        /// Clearing Opened and notifying the manager lets the manager drop its reference, so the
        /// next open creates a new view.
        /// </summary>
        public override void OnClosed()
        {
            base.OnClosed();
            Opened = false;
            _calendarManager.CalendarsControlClosed(this);
        }

        /// <summary>
        /// Returns null when building the state fails, after logging the error.
        /// </summary>
        public FinancialCalendarWorkspaceItemState GetWorkspaceState()
        {
            try
            {
                return new FinancialCalendarWorkspaceItemState(GetCheckedCalendars())
                {
                    CalendarType = calendarView.SelectedCalendar,
                    PeriodType = _gridLoadController.PeriodType,
                    CountriesFilter = _economicCalendarControl.CountriesFilter,
                    IsDefaultCaption = IsDefaultCaption
                };
            }
            catch (Exception exception)
            {
                Core.Instance.Log.InfoException("FinancialCalendars", exception);
                return null;
            }
        }

        private List<FinancialCalendarState> GetCheckedCalendars()
        {
            // The order follows the buttons in the panel, which matches the resource's entry
            // order.
            return flCalendars.Controls.OfType<NButton>().Where(k => k.Checked).Select(z => z.Tag).Cast<FinancialCalendarState>().ToList();
        }

        /// <summary>
        /// Buttons are matched by SourceURL. Checked buttons absent from the saved states are
        /// unchecked, and saved states whose buttons are not yet checked are checked. For example,
        /// if a and b are checked and the saved states are b and c, a is unchecked, c is checked
        /// and b is left as it is.
        /// </summary>
        private void ApplyCalendarStates(List<FinancialCalendarState> states)
        {
            var controls = flCalendars.Controls.OfType<NButton>().ToList();
            var list = GetCheckedCalendars();
            // A copy of the checked list taken before any change, so both loops compare against
            // the starting selection.
            var newStates = list.ToList();
            foreach (var fs in newStates)
            {
                if (states.Any(s => s.SourceURL == fs.SourceURL))
                    continue;

                var control = controls.First(c => ((FinancialCalendarState) c.Tag).SourceURL == fs.SourceURL);
                control.Uncheck();
            }

            foreach (var fs in states)
            {
                if (newStates.Any(s => s.SourceURL == fs.SourceURL))
                    continue;
                var control = controls.First(c => ((FinancialCalendarState)c.Tag).SourceURL == fs.SourceURL);
                control.Check();
            }
        }

        private void OnSelectAllClick(object sender, EventArgs e)
        {
            foreach (var button in flCalendars.Controls.OfType<NButton>())
                button.Check();
            // Like a single click, selecting all rebuilds the filter from every checked button.
            _economicCalendarControl.CountriesFilter = string.Join(",", GetCheckedCalendars().Select(c => c.SourceURL));
        }

        private void ShowDockingHint()
        {
            System.Windows.Forms.MessageBox.Show("This control can be docked only within the indicator panels on Charts.");
        }

        private void OnOpenAsIndicatorClick(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("This control can be only docked within the indicator panels on Charts.");
        }

        private void OnOpenWindowClick(object sender, EventArgs e)
        {
            ShowDockingHint();
        }

        private void OnHideNavigationClick(object sender, EventArgs e)
        {
            _navigationHidden = !_navigationHidden;
            // The distance must be read before collapsing, while Panel1 still has its width.
            if (_navigationHidden)
                _splitterDistance = splitContainer.SplitterDistance;
            splitContainer.Panel1Collapsed = _navigationHidden;
            // The saved distance is set only after the panel is expanded again.
            if (!_navigationHidden)
                splitContainer.SplitterDistance = _splitterDistance;
        }

        private void UncheckOtherCalendars(IDataLoader loader)
        {
            foreach (var calendar in this.flCalendars.Controls.OfType<NButton>().Where(c => c.Checked && (!c.Tag.Equals(loader))))
            {
                calendar.Uncheck();
            }
        }

        #endregion Methods

        #region Properties

        private FinancialCalendarWorkspaceItemState _savedState;

        public string Caption { get; set; }

        /// <summary>
        /// True from the view's load until it closes.
        /// </summary>
        public bool Opened { get; private set; }

        /// <summary>
        /// The view has no child workspace items.
        /// </summary>
        public IEnumerable<IWorkspaceItem> SubItems
        {
            get { return null; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Delegates to GetWorkspaceState, which already logs its own failures and returns null.
        /// </summary>
        public WorkspaceItemState Save(IDictionary<IWorkspaceItem, WorkspaceItemState> alreadySavedItems)
        {
            try
            {
                return GetWorkspaceState();
            }
            catch (Exception exception)
            {
                Core.Instance.Log.InfoException("FinancialCalendars", exception);
                return null;
            }
        }

        #endregion Methods

        #region ICaptionProvider
        public bool IsDefaultCaption { get; set; }
        /// <summary>
        /// The caption reported as the default, which matches the Caption set in
        /// InitializeComponent.
        /// </summary>
        public string DefaultCaption { get { return "Calendars"; } }
        #endregion ICaptionProvider

        #region ICaptionImageProvider Members

        public int ImageIndex { get; set; }

        #endregion

        #region Dispose & Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flCalendars = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.btnOpenWindow = new Nevron.UI.WinForm.Controls.NButton();
            this.btnSelectAll = new Nevron.UI.WinForm.Controls.NButton();
            this.btnHideNavigation = new Nevron.UI.WinForm.Controls.NButton();
            this.btnOpenAsIndicator = new Nevron.UI.WinForm.Controls.NButton();
            this.calendarView = new CalendarNavigation.CalendarViewControl();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnlCalendars = new System.Windows.Forms.Panel();
            this.pnlToolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.SuspendLayout();
            this.pnlCalendars.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.Controls.Add(this.btnOpenWindow);
            this.pnlToolbar.Controls.Add(this.btnSelectAll);
            this.pnlToolbar.Controls.Add(this.btnHideNavigation);
            this.pnlToolbar.Controls.Add(this.btnOpenAsIndicator);
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolbar.Location = new System.Drawing.Point(0, 0);
            this.pnlToolbar.Name = "pnlToolbar";
            this.pnlToolbar.Size = new System.Drawing.Size(847, 30);
            this.pnlToolbar.TabIndex = 2;
            this.pnlToolbar.Visible = false;
            // 
            // btnOpenWindow
            // 
            this.btnOpenWindow.AccentColorHandling = Nevron.UI.WinForm.Controls.AccentColorMenuHandling.NoFocus;
            this.btnOpenWindow.ButtonStyle = Nevron.UI.WinForm.Controls.NButtonStyle.Blue;
            this.btnOpenWindow.HottrackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            this.btnOpenWindow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenWindow.ImageAndText = true;
            this.btnOpenWindow.ImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOpenWindow.Location = new System.Drawing.Point(316, 1);
            this.btnOpenWindow.MinimumSize = new System.Drawing.Size(155, 28);
            this.btnOpenWindow.Name = "btnOpenWindow";
            this.btnOpenWindow.Size = new System.Drawing.Size(155, 28);
            this.btnOpenWindow.SubItemAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenWindow.TabIndex = 3;
            this.btnOpenWindow.Text = "Open as indicator";
            this.btnOpenWindow.Click += new System.EventHandler(this.OnOpenWindowClick);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AccentColorHandling = Nevron.UI.WinForm.Controls.AccentColorMenuHandling.NoFocus;
            this.btnSelectAll.ButtonStyle = Nevron.UI.WinForm.Controls.NButtonStyle.Blue;
            this.btnSelectAll.Location = new System.Drawing.Point(153, 1);
            this.btnSelectAll.MinimumSize = new System.Drawing.Size(155, 28);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(155, 28);
            this.btnSelectAll.SubItemAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSelectAll.TabIndex = 2;
            this.btnSelectAll.Text = "Select all";
            this.btnSelectAll.Click += new System.EventHandler(this.OnSelectAllClick);
            // 
            // btnHideNavigation
            // 
            this.btnHideNavigation.AccentColorHandling = Nevron.UI.WinForm.Controls.AccentColorMenuHandling.NoFocus;
            this.btnHideNavigation.ButtonStyle = Nevron.UI.WinForm.Controls.NButtonStyle.Blue;
            this.btnHideNavigation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHideNavigation.ImageAndText = true;
            this.btnHideNavigation.Location = new System.Drawing.Point(1, 1);
            this.btnHideNavigation.MinimumSize = new System.Drawing.Size(155, 28);
            this.btnHideNavigation.Name = "btnHideNavigation";
            this.btnHideNavigation.Size = new System.Drawing.Size(155, 28);
            this.btnHideNavigation.SubItemAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnHideNavigation.TabIndex = 0;
            this.btnHideNavigation.Text = "Hide Navigation";
            this.btnHideNavigation.Click += new System.EventHandler(this.OnHideNavigationClick);
            // 
            // btnOpenAsIndicator
            // 
            this.btnOpenAsIndicator.AccentColorHandling = Nevron.UI.WinForm.Controls.AccentColorMenuHandling.NoFocus;
            this.btnOpenAsIndicator.ButtonStyle = Nevron.UI.WinForm.Controls.NButtonStyle.Blue;
            this.btnOpenAsIndicator.HottrackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(71)))), ((int)(((byte)(71)))));
            this.btnOpenAsIndicator.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOpenAsIndicator.ImageAndText = true;
            this.btnOpenAsIndicator.ImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOpenAsIndicator.Location = new System.Drawing.Point(485, 1);
            this.btnOpenAsIndicator.Name = "btnOpenAsIndicator";
            this.btnOpenAsIndicator.Size = new System.Drawing.Size(155, 28);
            this.btnOpenAsIndicator.SubItemAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenAsIndicator.TabIndex = 4;
            this.btnOpenAsIndicator.Text = "Open as indicator";
            this.btnOpenAsIndicator.Click += new System.EventHandler(this.OnOpenAsIndicatorClick);
            // 
            // calendarView
            // 
            this.calendarView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarView.Location = new System.Drawing.Point(0, 0);
            this.calendarView.MinimumSize = new System.Drawing.Size(220, 0);
            this.calendarView.Name = "calendarView";
            this.calendarView.Padding = new System.Windows.Forms.Padding(5);
            this.calendarView.Size = new System.Drawing.Size(333, 561);
            this.calendarView.TabIndex = 91;
            this.calendarView.Text = "Calendars";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.calendarView);
            this.splitContainer.Panel1MinSize = 335;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.pnlCalendars);
            this.splitContainer.Panel2.Controls.Add(this.pnlToolbar);
            this.splitContainer.Size = new System.Drawing.Size(1184, 561);
            this.splitContainer.SplitterDistance = 336;
            this.splitContainer.Visible = false;
            // 
            // pnlCalendars
            // 
            this.pnlCalendars.Controls.Add(this.flCalendars);
            this.pnlCalendars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCalendars.Location = new System.Drawing.Point(0, 30);
            this.pnlCalendars.Name = "pnlCalendars";
            this.pnlCalendars.Size = new System.Drawing.Size(847, 531);
            this.pnlCalendars.TabIndex = 3;
            // 
            // flCalendars
            // 
            this.flCalendars.AutoScroll = true;
            this.flCalendars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flCalendars.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flCalendars.Location = new System.Drawing.Point(0, 0);
            this.flCalendars.Name = "flCalendars";
            this.flCalendars.Size = new System.Drawing.Size(847, 531);
            this.flCalendars.TabIndex = 2;
            this.flCalendars.WrapContents = false;
            // 
            // FinancialCalendarsControl
            // 
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
            this.Caption = "Calendars";
            this.ClientSize = new System.Drawing.Size(1184, 561);
            this.Controls.Add(this.splitContainer);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Name = "FinancialCalendarsControl";
            this.Text = "Calendars";
            this.pnlToolbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.pnlCalendars.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
