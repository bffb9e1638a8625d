/*
 * Runs the trading journal plugin. On Load it registers its workspace state type and starts trade
 * state tracking. On Init it stores the core, marks itself initialized only when the journal
 * feature is available, and adds a menu entry. That entry builds a workspace state bound to the
 * active workspace and opens it, and Restore turns such a state into a journal control, picking a
 * default template when none is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;
using ValbeZa.UserControls;
using ValbeZa.Controls;
using ValmeTor.Shared;

namespace ValmeTor.TradingJournal
{
    public class TradingJournalManager : PluginBaseImpl
    {
        internal static readonly Guid PluginId = new Guid("{853BB379-30B5-43b0-BD51-83E80186FF07}");
        /// <summary>
        /// Earliest entry date and the full-day time range, used as defaults for the template's
        /// date and time filters.
        /// </summary>
        internal static readonly DateTime DtMinDate = new DateTime(1990, 1, 1);
        internal static readonly TimeSpan MinTime = TimeSpan.Zero, MaxTime = new TimeSpan(23, 59, 59);
        internal const string TradingJournalTemplateCategory = "TradingJournal";

        #region Properties
        public override Guid Id => PluginId;
        public override string Name => "Trading Journal";
        public override string Description => "Journal your trading";
        #endregion

        #region Fields
        private int _mostRecentTemplatesVersion;
        #endregion

        #region Methods
        public override void Load()
        {
            BaseWorkspaceItemState.RegisterType(typeof(TradingJournalWorkspaceItemState));
            TradeStateRepository.Track(CoreItem);
        }
        public override IFeature[] GetRequiredFeatures() => new[] { Features.Journal };
        public override void Init(ICore core)
        {
            CoreItem = core;

            _mostRecentTemplatesVersion = TemplateProvider.Versions.GetMostRecentVersion(null);

            if (IsFeatureAvailable(Features.Journal))
            {
                // Without the feature the plugin stays uninitialized, but the menu entry is still
                // added, disabled.
                Initialized = true;
            }

            PrepareMenu();
        }

        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            // A state of any other type makes this cast throw an InvalidCastException.
            TradingJournalWorkspaceItemState typedState = (TradingJournalWorkspaceItemState)state;
            UCTradingJournal control = new UCTradingJournal(CoreItem, typedState);
            TradingJournalManagerItem item = new TradingJournalManagerItem(control);

            // only when not loading defaults
            if (typedState.WorkspaceContext != null)
            {
                // set default template
                if (typedState.Template == null)
                    typedState.Template = TemplateProvider.ModuleInstanceManager.FindByName("Default " + typedState.FilterType + " Summary")?.Item ??
                        TemplateProvider.ModuleInstanceManager.FindByName("Default Summary")?.Item;
                // Only a state with a workspace context gets a template applied. When none is set,
                // the name built from the filter type is tried first, then the plain default
                // summary; the template stays null if neither is found.
                control.ApplyCurrentTemplate();
            }

            return item;
        }
        #endregion

        #region Plugin specific menu items

        void PrepareMenu()
        {
            IToolbarItem toolbarItem = CoreItem.ToolBarManager.OtherMenu.SystemTools.Add(Name, OpenJournal);
            // The entry's enabled state follows feature availability, both now and through the
            // change subscription below, whose handler holds on to this toolbar item.
            toolbarItem.Enabled = IsFeatureAvailable(Features.Journal);

            PluginBaseHelper.SubscribeFeatureAvailabilityChanged(this, args =>
            {
                if (args.Feature == Features.Journal)
                {
                    toolbarItem.Enabled = args.IsAvailable;
                }
            });
        }

        void OpenJournal(IToolbarItem item)
        {
            // A click without the feature leads to the purchase redirect instead of opening the
            // journal.
            if (!IsFeatureAvailable(Features.Journal))
            {
                BuyFeatureRedirect();
                return;
            }

            // Setting WorkspaceContext puts the state in the case where Restore applies a
            // template.
            TradingJournalWorkspaceItemState state = new TradingJournalWorkspaceItemState {
                WorkspaceContext = CoreItem.ContextManager.ActiveWorkspace.WorkspaceContext
            };

            OpenGUI(state);
        }
        #endregion
    }
}
