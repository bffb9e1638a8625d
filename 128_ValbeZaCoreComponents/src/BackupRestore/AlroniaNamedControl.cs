using System.Windows.Forms;
using ValbeZa.Plugins;
using IFeature = ValbeZa.Plugins.Features.IFeature;

namespace ValbeZa.CoreComponents.BackupRestore
{
    internal class AlroniaNamedControl : AlroniaBaseUserControl
    {
        private string _defaultCaption;

        /// <summary>
        /// The property is virtual, so derived controls can override the caption they show by
        /// default.
        /// </summary>
        public virtual string DefaultCaption
        {
            get { return _defaultCaption; }
            set { _defaultCaption = value; }
        }

        public string Caption { get; set; }

        public WorkspaceDockMode DockMode { get; set; }

        public bool AllowFloating { get; set; }

        /// <summary>
        /// Shown since the last Show that took effect.
        /// </summary>
        public bool IsShown { get; private set; }

        /// <summary>
        /// Where the control is hosted: its window, or (docked) its nearest named parent's.
        /// </summary>
        public ControlDocking Docking
        {
            get { return new ControlDocking(WindowControlHost, FindParent()); }
        }

        /// <summary>
        /// Shows the control as a tabbed document of the workspace.
        /// </summary>
        public void Show(IHostManager workspace, AgenaTabbedDocumentConfiguration configuration)
        {
            // A control that already stands in a document is brought to the front, not added again.
            if (Parent != null && ControlHost != null && ControlHost.CanActivate)
            {
                ControlHost.Activate();
                return;
            }
            IsShown = workspace?.AddControl(this, DefaultCaption, DefaultCaption) != null;
        }

        /// <summary>
        /// Shows the control in a window of its own, when it may float.
        /// </summary>
        public void Show(IHostManager workspace)
        {
            if (!AllowFloating)
                return;
            var window = CoreInstanse.Current?.GuiManager?.CreateWindow(this, DefaultCaption, new CreateWindowSettings { WindowTitle = DefaultCaption, BringToFront = true });
            window?.Show();
            IsShown = window != null;
        }

        /// <summary>
        /// Closes the control for good: it leaves its host and is disposed.
        /// </summary>
        public void Close()
        {
            if (IsClosed)
                return;
            OnClosed();
            var window = WindowControlHost;
            if (window != null)
                window.Close();
            else
                Parent?.Controls.Remove(this);
            Dispose();
        }

        private AlroniaNamedControl FindParent()
        {
            var parent = Parent;
            while (parent != null && !(parent is AlroniaNamedControl))
                parent = parent.Parent;
            return (AlroniaNamedControl)parent;
        }
    }
}
