/*
 * Plugin that registers under a fixed GUID and opens one hedge escort window. Load runs the base
 * loading first and then tells the core that the workspace window toolbar feature is available.
 * ShowHedgeEscort makes a new escort only when none exists or the old one was disposed, and
 * AttachEscort stores it in the shared field. ShowGlobalMessage shows a message box for a global
 * message that carries a bracketed marker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Base;
using ValbeZa.UserControls;
using ValbeZa.Plugins.Broker;
using ValbeZa.Custom.Alarm;
using ValbeZa.DTO;
using ValmeTor.Base;
using ValmeTor.Base.Columns;
using ValmeTor.Base.StringsResourceManager;
using ValmeTor.Base.Setting;
using ValmeTor.Base.Journal;
using ValmeTor.Base.Journal.OrderOverview;
using ValmeTor.Gold;

namespace ValmeTor.Platinum
{
    public class HedgeEscortManager : PluginBaseImpl, ValbeZa.Plugins.IHedgeEscortManager
    {
        /// <summary>
        /// HedgeEscortWorkspaceItem.PluginId returns this same value, which links its stored state
        /// to this plugin.
        /// </summary>
        internal static readonly Guid PluginGuid = new Guid("E82789D2-8A2E-461c-92DF-85A5D2F89BD9");

        /// <summary>
        /// Single escort instance. It is replaced only through AttachEscort, which ShowHedgeEscort
        /// calls when the field is null or the control is disposed.
        /// </summary>
        private HedgeEscort _mHedgeEscort;
        private Int32 _mToolbarId;

        public override Guid Id
        {
            get { return PluginGuid; }
        }

        public override string Name
        {
            get { return TEStringsResourceManager.GetString("Str_HedgeEscort"); }
        }

        public override string Description
        {
            get { return TEStringsResourceManager.GetString("Str_HedgeEscort_Plugin_Description"); }
        }

        public override void Init(ICore core)
        {
            base.Init(core);
        }

        public override void Load()
        {
            // The base class loads first, so the core sees availability only after base setup is
            // done.
            base.Load();

            var toolbarItemPluginFeatureAvailability =
                new ValbeZa.Plugins.Features.FeatureAvailabilityEventArgs(Plugin.WorkspaceWindowToolbar, true);
            this.Core.OnFeatureAvailabilityChanged(this,
                                                   toolbarItemPluginFeatureAvailability);
        }

        public override IWorkspaceItem Restore(WorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
            return null;
        }

        public void ShowHedgeEscort()
        {
            // A disposed control cannot be shown again, so a fresh HedgeEscort is created in its
            // place.
            if (_mHedgeEscort == null || _mHedgeEscort.IsDisposed)
                AttachEscort(new HedgeEscort(Core));
            // If CreateWindow returns null, the null-conditional operator skips Show and no
            // exception is thrown.
            Core.GuiManager.CreateWindow(_mHedgeEscort, Name, new CreateWindowSettings())?.Show();
        }

        public object HedgeEscort
        {
            get { return _mHedgeEscort; }
        }

        public void RemoveSignal(string symbol, ITimeFrame timeFrame, string analyzerSession)
        {
        }

        public void AddSignal(string symbol, object analyzerEscortColumn)
        {
        }

        public void ManageLists(object valmeTorStrategy)
        {
        }

        public void AppendAccountConnection(string accountConnection)
        {
        }

        public void RemoveAccountConnection(string accountConnection)
        {
        }

        public void ShowMessage(string message)
        {
        }

        public void UpdateReversalRelations(string longReversals, string shortReversals)
        {
        }

        /// <summary>
        /// Returns true only when the message box was shown. A null message, a matching current bar
        /// or a missing marker all give false.
        /// </summary>
        public bool ShowGlobalMessage(string globalMessage, int currentBar)
        {
            // A new GlobalMessageState is built on every call, and its GetCurrentBar is compared
            // with the caller's bar.
            var globalMessageState = new GlobalMessageState();
            if (globalMessageState.GetCurrentBar != currentBar && globalMessage != null)
            {
                // The marker is the localized string in square brackets. If the resource resolves
                // to "X", the message must contain "[X]".
                if (globalMessage.Contains("[" + TEStringsResourceManager.GetString(Utility.CutOffGlobalMessage()) + "]"))
                {
                    MessageBox.Show(globalMessage, "ValmeTor - " + TEStringsResourceManager.GetString("Str_Admin"), MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                    
                    return true;
                }
            }
            return false;
        }

        internal void AttachEscort(HedgeEscort escort)
        {
            _mHedgeEscort = escort;
        }

        private void SetToolbarItem(IToolbarItem toolbarItem, string toolTipText)
        {
        }

        private sealed class FeatureHandler
        {
            public IToolbarItem toolbarItem;

            internal void OnFeatureAvailabilityChanged(ValbeZa.Plugins.Features.FeatureAvailabilityEventArgs args)
            {
            }
        }
    }
}
