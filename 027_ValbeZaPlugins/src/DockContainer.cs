using System;
using System.ComponentModel;
using System.Drawing;

namespace ValbeZa.Plugins
{
    /// <summary>The sides and the document area a user control may be docked to.</summary>
    [Flags]
    public enum DockArea
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        Document = 16,
    }

    /// <summary>Whether a control docks by the host's defaults or by its own settings.</summary>
    public enum AutoDockMode
    {
        UseDefaults,
        Custom,
    }

    /// <summary>The state a user control's window opens in.</summary>
    public enum DockWindowState
    {
        Docked,
        Float,
        Document,
    }

    /// <summary>
    /// How the host docks a user control, as its designer sets it: the allowed areas, the window
    /// state it opens in, its size when floating and its key.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class DockContainer
    {
        public DockArea AllowedDocks { get; set; } = DockArea.Left | DockArea.Right | DockArea.Top | DockArea.Bottom | DockArea.Document;

        public AutoDockMode AutoDockMode { get; set; }

        public Size FloatingSize { get; set; }

        public string Key { get; set; }

        public DockWindowState WindowState { get; set; } = DockWindowState.Document;
    }
}
