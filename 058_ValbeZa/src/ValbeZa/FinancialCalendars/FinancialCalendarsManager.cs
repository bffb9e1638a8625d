/*
 * Provides the calendars plugin. On load it registers the calendars state type and adds toolbar
 * and menu items that open the calendars view. It keeps at most one open view and the state last
 * restored from the workspace, which it passes to each new view. When the workspace saves, it
 * gives either the open view's current state or that stored state. A view that closes calls back
 * into CalendarsControlClosed, which drops the reference so the next open builds a new view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.UserControls;
using CalendarsWorkspace;
using ValbeZa.FinancialCalendars.Properties;

namespace ValbeZa.FinancialCalendars
{
    public sealed class FinancialCalendarsManager : PluginBaseImpl, IFinancialCalendars
    {
        private FinancialCalendarsControl _calendarView;
        private FinancialCalendarWorkspaceItemState _state;
        private int _openedViewCount;

        /// <summary>
        /// Returned by Id as this plugin's identity.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("B7C22CAF-ED3D-42DA-85E5-9D317E90F38A");

        #region Overrides

        public override Guid Id
        {
            get { return PluginId; }
        }

        public override string Name { get { return "Calendars"; } }

        public override string Description { get { return "Generates and opens a FinancialCalendars as known for example from MT4"; } }

        public override IFeature[] GetRequiredFeatures()
        {
            return new IFeature[]
                       {
                           Features.WinForms, 
                           Features.DataPointAspectAsClassW, 
                           Features.CustomizableWorkspaceItemsW, 
                           Features.TwoWayEventDispatching
                       };
        }

        public override void Load()
        {
            // The saved calendars state is read back with the workspace, which knows only registered state types.
            BaseWorkspaceItemState.RegisterType(typeof(FinancialCalendarWorkspaceItemState));
            // Any failure in the menu setup stops the remaining steps and is only logged.
            try
            {
                PluginImage = Resources.CalendarPicture;
                UIManager.MarketDataTab.UserControlsView.Add(
                    new ToolbarItem("Calendars", Resources.CalendarPicture, OpenCalendarView));

                // The item that the nested calendar menu entries below are added to.
                var calendarFeature = UIManager.MainMenu.OfType<ToolbarItem>().FirstOrDefault(f => f.Name == "Calendars");

                var CalendarsToolbarItem = new ToolbarItem("Default calendar controls", Resources.CalendarPicture);

                Core.FeatureManager.FeatureAvailabilityChanged += (sender, args) =>
                    {
                        // Visibility follows the IsAvailable flag of each availability-change
                        // event.
                        CalendarsToolbarItem.IsVisible = args.IsAvailable;
                    };
                calendarFeature.Items.Add(CalendarsToolbarItem);

                var CalendarTypeToolbarItem = CalendarsToolbarItem.Add("Load calendars", Resources.CalendarPicture, OpenCalendarView);

                Core.FeatureManager.FeatureAvailabilityChanged += (sender, args) =>
                {
                    CalendarTypeToolbarItem.IsVisible = args.IsAvailable;
                };
            }
            catch (Exception ex)
            {
                Core.Log.InfoException(Name, ex);
            }
        }

        private void OpenCalendarView()
        {
            // An existing view is kept only while it is Opened. A view whose load failed, or one
            // that has closed, is replaced.
            if (_calendarView != null && _calendarView.Opened)
                return;
            Core.Log.Debug("FinancialCalendarsManager/OpenCalendarView");

            // Each new view gets the last restored state, not the state of a view closed earlier.
            _calendarView = new FinancialCalendarsControl(_state, this);
            UIManager.MarketDataTab.Show(_calendarView);
        }

        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            try
            {
                // Without an open view, the stored restored state is saved back unchanged.
                return _calendarView == null ? _state : _calendarView.GetWorkspaceState();
            }
            catch (Exception ex)
            {
                Core.Log.InfoException(Name, ex);
                return null;
            }
        }

        public void CalendarsControlClosed(AlroniaBaseUserControl control)
        {
            if (_calendarView == null)
                return;

            // Only the current view clears the reference, so the close of an older view leaves a
            // newer one in place.
            if (_calendarView == control)
                _calendarView = null;
        }

        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            try
            {
                // A state of another type becomes null through "as", which clears the stored
                // state.
                var currentState = state as FinancialCalendarWorkspaceItemState;
                _state = currentState;
            }
            catch (Exception ex)
            {
                Core.Log.InfoException(Name, ex);
            }
        }

        #endregion

        #region Constructor

        public FinancialCalendarsManager()
        {

        }

        #endregion

        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            try
            {
                // A state of another type makes this cast throw, and the catch then opens the view
                // with the earlier stored state.
                _state = (FinancialCalendarWorkspaceItemState)state;
                // No workspace item is returned; the view is opened only from the toolbar or after
                // a failed restore.
                return null;
            }
            catch (Exception ex)
            {
                Core.Log.InfoException(Name, ex);
                OpenCalendarView();
                return null;
            }
        }
    }
}
