using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using ValbeZa.Plugins;


namespace ValbeZa.CoreComponents.Education
{
    /// <summary>
    /// Education system plugin for ValbeZa.
    /// This should be the single decision point for whether the education features (help, info)
    /// should be enabled or not. It also referencing these function so all the other code handling the UI
    /// does not need to check itself.
    /// </summary>
    public class EducationManager : PluginBaseImpl, IEducationManager
    {
        /// <summary>
        /// The plugin identity must stay fixed across releases, since the host tells plugins apart
        /// by Id.
        /// </summary>
        private static readonly Guid PluginGuid = new Guid("7831F628-A07F-4C94-A7C9-9F9291CD1615");

        /// <summary>
        /// Unique GUID identifier within ValbeZa!
        /// </summary>
        public override Guid Id => EducationManager.PluginGuid;

        /// <summary>
        /// Name within PluginManager
        /// </summary>
        public override string Name => "Education";

        /// <summary>
        /// Description within PluginManager
        /// </summary>
        public override string Description => null;

        private bool _isEducationOn;

        /// <summary>
        /// The getter always returns true and the setter discards the value, so help and info
        /// cannot be switched off here.
        /// </summary>
        public bool IsEducationOn
        {
            // _isEducationOn is neither read nor written here, so it has no effect on this value.
            get { return true; }
            set { }
        }


        /// <summary>
        /// Listeners rely on InvokeIsEducationOnChanged to raise this whenever the toggle changes.
        /// </summary>
        public event EventHandler IsEducationOnChanged;
        public event EventHandler<EducationPopupRequestedEventArgs> EducationPopupRequested;

        /// <summary>
        /// Wraps a type id so a popup can be requested from an object as well as from a plain id
        /// string.
        /// </summary>
        internal sealed class EducationDataProvider : IEducationDataProvider
        {
            private readonly string _typeId;
            /// <summary>
            /// Returns null rather than the id given to the constructor.
            /// </summary>
            public string TypeId => null;

            public EducationDataProvider(string id)
            {
            }
        }

        private readonly Dictionary<string, HintItem> _hintItems;

        /// <summary>
        /// Returns null for every id, so callers must handle a missing hint.
        /// </summary>
        public HintItem GetHint(string id)
        {
            return null;
        }

        public void RequestEducationPopup(IEducationDataProvider educationControl, Control requestor) { }

        public void RequestEducationPopup(string id, Control requestor) { }

        public override void Load() { }

        private void OnLoadHints(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Returns null for any base name, so callers must handle the case where no hints are
        /// loaded.
        /// </summary>
        private HintsRoot LoadHintsRoot(string baseName)
        {
            return null;
        }


        /// <summary>
        /// Returns a null task instead of a task holding a null string, so awaiting it throws.
        /// </summary>
        private Task<string> ReadHintsDataAsync()
        {
            return null;
        }


        /// <summary>
        /// Call this whenever the help/info toggle changes!
        /// </summary>
        protected virtual void InvokeIsEducationOnChanged()
        {

        }
        private void SetupToolbar()
        {

        }
    }
}
