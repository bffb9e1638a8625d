using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.BackupRestore
{
    /// <summary>
    /// A control's place in the docking: the window that hosts it, else the named control it sits in.
    /// </summary>
    internal sealed class ControlDocking
    {
        public ControlDocking(IWindowControlHost host, AlroniaNamedControl logicalParent)
        {
            Host = host;
            LogicalParent = logicalParent;
        }

        public IWindowControlHost Host { get; }

        public AlroniaNamedControl LogicalParent { get; }
    }
}
