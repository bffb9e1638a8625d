using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.RealtimeManager
{
    /// <summary>
    /// The handler's access to the main window: its tool strips (the toolbar is the main menu strip) and the UI thread.
    /// </summary>
    internal sealed partial class RealtimeManagerGuiHandler
    {
        private MainWindowToolStrips toolStripManager
        {
            get { return new MainWindowToolStrips(manager.Core?.GuiManager?.MainWindow); }
        }

        /// <summary>
        /// "Reconnect", with the number of connections that lost their datafeed.
        /// </summary>
        private string GetReconnectLabelText()
        {
            var lost = manager.ConnectedConnections.Count(d => d.ConnectionStatus == DatafeedConnectionStatus.ConnectionLost);
            return lost == 0 ? "Reconnect" : "Reconnect (" + lost + ")";
        }

        /// <summary>
        /// Runs the action on the main window's thread, queued when called from another one.
        /// </summary>
        private void ExecFromUiThread(Action action)
        {
            var window = manager.Core?.GuiManager?.MainWindow;
            if (window != null && window.IsHandleCreated && window.InvokeRequired)
                window.BeginInvoke(action);
            else
                action();
        }
    }

    /// <summary>
    /// The main window's items the realtime manager's handler touches (<see cref="RealtimeManager.Gui"/>).
    /// </summary>
    internal sealed class RealtimeManagerMainWindow
    {
        private readonly RealtimeManager _manager;

        public RealtimeManagerMainWindow(RealtimeManager manager)
        {
            _manager = manager;
        }

        private Form Window
        {
            get { return _manager.Core?.GuiManager?.MainWindow; }
        }

        /// <summary>
        /// The execution reports button; the main window has none, so it stands on no strip.
        /// </summary>
        internal readonly ToolStripButtonColored btexecometerReports = new ToolStripButtonColored();

        /// <summary>
        /// The status bar's datafeed connections panel (its labels' menus connect and disconnect).
        /// </summary>
        internal Control btnDisconnectPanel
        {
            get { return Window?.Controls.Find("ConnectControlsContainer", true).FirstOrDefault(); }
        }

        /// <summary>
        /// The toolbar's Reconnect item; without one, an item on no strip that is not available.
        /// </summary>
        internal ToolStripItem tsbReconnect
        {
            get
            {
                ToolStripItem reconnect = null;
                new MainWindowToolStrips(Window).ExecOverAllItems(item => { if (reconnect == null && item.Text != null && item.Text.StartsWith("Reconnect")) reconnect = item; });
                return reconnect ?? new ToolStripButton { Available = false };
            }
        }
    }

    /// <summary>
    /// Every item of a window's tool strips, the drop-down items included.
    /// </summary>
    internal sealed class MainWindowToolStrips
    {
        private readonly Control _window;

        public MainWindowToolStrips(Control window)
        {
            _window = window;
        }

        public void ExecOverAllItems(Action<ToolStripItem> action)
        {
            if (_window == null)
                return;
            foreach (var item in _window.Controls.OfType<ToolStrip>().SelectMany(s => All(s.Items)).ToList())
                action(item);
        }

        internal static IEnumerable<ToolStripItem> All(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                var dropDown = item as ToolStripDropDownItem;
                if (dropDown != null && dropDown.HasDropDownItems)
                    foreach (var sub in All(dropDown.DropDownItems))
                        yield return sub;
            }
        }
    }

    internal static class MainWindowExtensions
    {
        /// <summary>
        /// Redraws a toolbar item that stands on a strip.
        /// </summary>
        public static void UpdateUIIfCreated(this IToolbarItem item)
        {
            (item as ToolStripItem)?.Invalidate();
        }

        /// <summary>
        /// The buttons of the open windows' tool strips bound to the connection.
        /// </summary>
        public static IEnumerable<T> Enumerate<T>(this AccountConnection connection) where T : ToolStripButtonColored
        {
            return Application.OpenForms.Cast<Form>()
                .SelectMany(f => f.Controls.OfType<ToolStrip>())
                .SelectMany(s => MainWindowToolStrips.All(s.Items))
                .OfType<T>()
                .Where(b => Equals(b.Object, connection));
        }
    }

    internal static class Util
    {
        /// <summary>
        /// The calling method's name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string WhoAmI()
        {
            return new StackFrame(1).GetMethod().Name;
        }
    }

    /// <summary>
    /// Writes the realtime manager's messages to the core's log.
    /// </summary>
    internal static class Log
    {
        private static ILog CoreLog
        {
            get { return RealtimeManager.Current?.Core?.Log; }
        }

        public static void Info(string message, string source, InfoLogLevel level)
        {
            CoreLog?.Info(level, source, "{0}", message);
        }

        public static void Warn(string message)
        {
            CoreLog?.Info(InfoLogLevel.Warning, "RealtimeManager", "{0}", message);
        }

        public static void WarnFormatted(string format, params object[] args)
        {
            CoreLog?.Info(InfoLogLevel.Warning, "RealtimeManager", format, args);
        }
    }
}

namespace ValbeZa.RealtimeManager.Gui
{
    internal static class GuiUtilities
    {
        /// <summary>
        /// Shows the exception's message in a message box.
        /// </summary>
        public static DialogResult ShowExceptionDialog(Exception ex, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(ex.Message, caption, buttons, icon);
        }
    }
}
