using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Nevron.UI.WinForm.Controls;
using ValbeZa.GuiManager.Properties;
using ValbeZa.GuiManager.TaskDialog;
using ValbeZa.Plugins;

// What the floating documents window (FrmFreeFlyingDocuments) calls: its context menu, caption texts, icon, the
// decision box, the window list and the members it reads on its items' hosts.
namespace ValbeZa.Custom { }

namespace ValbeZa.Controls.Enums { }

namespace ValbeZa.Customizing
{
    public enum Language
    {
        English,
        German
    }
}

namespace ValbeZa.UserInput
{
    /// <summary>
    /// The answer of a decision box: its decision button, its other (custom) decision button, or cancel.
    /// </summary>
    public enum DecisionWithCustomDecision
    {
        Decision,
        CustomDecision,
        Cancel
    }
}

namespace ValbeZa.GuiManager.Localize
{
    internal static class Strings
    {
        public const string HdrChartroomWindowDesactivate = "Close";
        public const string MsgChartroomWindowDesactivate = "Minimize the window, or choose the documents to close?";
        public const string MsgChartroomWindowDesactivateMinimizeToolbar = "Minimize";
        public const string MsgChartroomWindowDesactivateYesWindow = "Close documents";
        public const string MsgChartroomWindowDesactivateDocument = "Choose";
    }
}

namespace ValbeZa.GuiManager.CaptionButtons
{
    internal static class Captions
    {
        public const string CLOSE = "Close";
        public const string MAXIMIZE = "Maximize";
        public const string RESTORE_DOWN = "Restore Down";
        public const string MINIMIZE = "Minimize";
    }
}

namespace ValbeZa.Plugins.BarsPeriodTypes
{
    public enum ECoreCharts
    {
        DTTime
    }

    /// <summary>
    /// A bar period: its kind and its count of units.
    /// </summary>
    public class BarsPeriod
    {
        public BarsPeriod(ECoreCharts type, int value)
        {
            Type = type;
            Value = value;
        }

        public ECoreCharts Type { get; private set; }

        public int Value { get; private set; }
    }
}

namespace ValbeZa.GuiManager
{
    using ValbeZa.UserInput;

    internal static class Language
    {
        /// <summary>
        /// The language of the user interface.
        /// </summary>
        public static Customizing.Language SYSTEM
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "de" ? Customizing.Language.German : Customizing.Language.English; }
        }
    }

    internal static class IconHelper
    {
        public enum EIcon
        {
            WindowTimeAndSales
        }

        public static System.Drawing.Icon GetIcon(EIcon icon)
        {
            return Resources.Img_ValbeZaIcon;
        }
    }

    internal static class win
    {
        public const int WM_NCHITTEST = 0x0084;
        public const int WM_NCLBUTTONDBLCLK = 0x00A3;
        public const int HTCAPTION = 2;
    }

    /// <summary>
    /// The main window.
    /// </summary>
    internal static class FrmMain
    {
        public static void OpenChartRoom()
        {
            var main = GuiManager.Current?.MainWindow;
            if (main == null)
                return;
            if (main.WindowState == FormWindowState.Minimized)
                main.WindowState = FormWindowState.Normal;
            main.Activate();
        }
    }

    /// <summary>
    /// The floating documents windows that are open.
    /// </summary>
    internal static class StateManager
    {
        private static readonly List<FrmFreeFlyingDocuments> windows = new List<FrmFreeFlyingDocuments>();

        public static IEnumerable<FrmFreeFlyingDocuments> Windows
        {
            get { return windows.ToList(); }
        }

        public static void AddState(FrmFreeFlyingDocuments window)
        {
            windows.Add(window);
        }

        public static void RemoveState(FrmFreeFlyingDocuments window)
        {
            windows.Remove(window);
        }
    }

    internal static class MessageHelper
    {
        /// <summary>
        /// Asks with a decision button, a custom decision button and a cancel button.
        /// </summary>
        public static DecisionWithCustomDecision ShowDecisionWithCustomDecisionButton(ICore core, string message, string caption,
            string decision, string customDecision, string cancel, IWin32Window owner, MessageBoxIcon icon)
        {
            var buttons = new[]
            {
                new NPushButtonElement { Text = decision, DialogResult = DialogResult.Yes },
                new NPushButtonElement { Text = customDecision, DialogResult = DialogResult.No },
                new NPushButtonElement { Text = cancel, DialogResult = DialogResult.Cancel }
            };
            using (var dialog = new AlroniaTaskDialog { Title = caption, UserButtons = buttons })
            {
                dialog.Content.Text = message;
                switch ((DialogResult)dialog.Show(owner ?? core?.GuiManager?.MainWindow))
                {
                    case DialogResult.Yes:
                        return DecisionWithCustomDecision.Decision;
                    case DialogResult.No:
                        return DecisionWithCustomDecision.CustomDecision;
                    default:
                        return DecisionWithCustomDecision.Cancel;
                }
            }
        }
    }

    internal static class PluginHelper
    {
        /// <summary>
        /// The types of the loaded plug-ins.
        /// </summary>
        public static IEnumerable<Type> Types
        {
            get { return GuiManager.Current?.Core?.GetDefinedTypes(); }
        }

        /// <summary>
        /// The display name of the type of that name, else the name.
        /// </summary>
        public static string GetDisplayAttrFromValue(IEnumerable<Type> types, string value)
        {
            var type = types.FirstOrDefault(t => t.Name == value);
            var attribute = type == null ? null : (DisplayNameAttribute)Attribute.GetCustomAttribute(type, typeof(DisplayNameAttribute));
            return attribute == null ? value : attribute.DisplayName;
        }
    }

    public enum ToolStripItemHeaderPosition
    {
        Left,
        Right
    }

    /// <summary>
    /// A menu item with a header text beside it, which can keep its menu open when it is clicked.
    /// </summary>
    internal class XtraToolStripMenuItem : ToolStripMenuItem
    {
        public XtraToolStripMenuItem(string text, System.Drawing.Image image, EventHandler onClick)
            : base(text, image, onClick)
        {
            CloseOnClick = true;
        }

        public string Header
        {
            get { return ShortcutKeyDisplayString; }
            set { ShortcutKeyDisplayString = value; }
        }

        /// <summary>
        /// The header stands on the right, where the menu shows shortcut texts.
        /// </summary>
        public ToolStripItemHeaderPosition HeaderPosition { get; set; }

        public bool CloseOnClick { get; set; }
    }

    /// <summary>
    /// A workspace item's state with its place in its holder.
    /// </summary>
    public abstract class DocumentItemState : WorkspaceItemState
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Position { get; set; }
    }

    public partial class FreeFlyingDocumentItemState
    {
        private readonly List<IWorkspaceItem> _items = new List<IWorkspaceItem>();

        /// <summary>
        /// The items of the window; each item saves its own state.
        /// </summary>
        [XmlIgnore]
        public List<IWorkspaceItem> Items
        {
            get { return _items; }
        }
    }

    /// <summary>
    /// The container menu of a floating documents window: attach its documents to the main window, join their
    /// windows to a group, close documents, go to the main window.
    /// </summary>
    internal sealed class WorkspaceItemsContainerContextMenu : ContextMenuStrip
    {
        private readonly FrmMainHost _host;
        private readonly ToolStripMenuItem _groups;
        private XtraToolStripMenuItem _keepOpen;

        public WorkspaceItemsContainerContextMenu(FrmMainHost host)
        {
            _host = host;
            _groups = new ToolStripMenuItem(Resources.Str_Groups);
            Items.Add(new ToolStripMenuItem(Resources.Str_WorkspaceItemsContainerContextMenu_Attach2, null, (s, e) => AttachActiveItem?.Invoke(this, new Attach2EventArgs())));
            Items.Add(_groups);
            // The close command asks and then opens this menu again with the window's documents: it runs once the
            // menu has closed.
            Items.Add(new ToolStripMenuItem(Resources.Str_WorkspaceItemsContainerContextMenu_Close, null, (s, e) =>
                ((Control)WorkspaceItem).BeginInvoke(new MethodInvoker(() => CloseItemsGroupClick?.Invoke(this, EventArgs.Empty)))));
            Items.Add(new ToolStripMenuItem(Resources.Str_WorkspaceItemsContainerContextMenu_MainWindowText, null, (s, e) => TopLeftControlClick?.Invoke(this, EventArgs.Empty)));
        }

        private IWorkspaceItem _workspaceItem;

        /// <summary>
        /// The documents window whose menu this is: it opens on a right click in the window.
        /// </summary>
        public IWorkspaceItem WorkspaceItem
        {
            get { return _workspaceItem; }
            set
            {
                _workspaceItem = value;
                var window = value as Control;
                if (window != null)
                    window.ContextMenuStrip = this;
            }
        }

        public event EventHandler<Attach2EventArgs> AttachActiveItem;
        public event EventHandler RestoreGroup;
        public event EventHandler<ApplyGroupEventArgs> ApplyGroup;
        public event EventHandler CloseItemsGroupClick;
        public event EventHandler TopLeftControlClick;

        /// <summary>
        /// The groups entry lists the groups of the groups manager, and a restore of each window's own group.
        /// </summary>
        protected override void OnOpening(CancelEventArgs e)
        {
            _groups.DropDownItems.Clear();
            var manager = GuiManager.Current?.Core?.GuiComponentsGroupsManager;
            foreach (var group in manager?.Groups ?? Enumerable.Empty<IGuiComponentsGroup>())
            {
                var g = group;
                _groups.DropDownItems.Add(new ToolStripMenuItem(g.Name, null, (s, a) => ApplyGroup?.Invoke(this, new ApplyGroupEventArgs(g))));
            }
            if (_groups.DropDownItems.Count > 0)
                _groups.DropDownItems.Add(new ToolStripSeparator());
            _groups.DropDownItems.Add(new ToolStripMenuItem("Restore", null, (s, a) => RestoreGroup?.Invoke(this, EventArgs.Empty)));
            base.OnOpening(e);
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            var item = e.ClickedItem as XtraToolStripMenuItem;
            _keepOpen = item != null && !item.CloseOnClick ? item : null;
            base.OnItemClicked(e);
        }

        /// <summary>
        /// A click on an item that keeps the menu open leaves it open; the document list the close command puts in
        /// goes once the menu closes.
        /// </summary>
        protected override void OnClosing(ToolStripDropDownClosingEventArgs e)
        {
            if (e.CloseReason == ToolStripDropDownCloseReason.ItemClicked && _keepOpen != null)
                e.Cancel = true;
            _keepOpen = null;
            base.OnClosing(e);
        }

        protected override void OnClosed(ToolStripDropDownClosedEventArgs e)
        {
            base.OnClosed(e);
            foreach (var item in Items.OfType<ToolStripItem>().Where(i => i is XtraToolStripMenuItem || i is ToolStripSeparator).ToList())
                Items.Remove(item);
        }

        internal sealed class Attach2EventArgs : EventArgs
        {
        }

        internal sealed class ApplyGroupEventArgs : EventArgs
        {
            public ApplyGroupEventArgs(IGuiComponentsGroup group)
            {
                Group = group;
            }

            public IGuiComponentsGroup Group { get; private set; }
        }
    }

    /// <summary>
    /// What the floating documents window reads on its items' hosts: the place of the item, the close button and
    /// its click, and the group of a window.
    /// </summary>
    internal static class ControlHostExtensions
    {
        extension(IControlHost host)
        {
            public int Left => HostControl(host)?.Left ?? 0;
            public int Top => HostControl(host)?.Top ?? 0;
            public int Width => HostControl(host)?.Width ?? 0;
            public int Height => HostControl(host)?.Height ?? 0;

            public void Select()
            {
                host.Activate();
            }

            /// <summary>
            /// The close button of a document's window; null when the host has none.
            /// </summary>
            public Control CloseButton => (host as FrmFreeFlyingDocumentsHost)?.Window._btnClose;

            /// <summary>
            /// Closes the host's document as its close button does; false when the document stays.
            /// </summary>
            public bool InvokeCloseButtonClicked(Control button, MouseEventArgs e, bool removeTab)
            {
                var documentHost = host as FrmFreeFlyingDocumentsHost;
                return documentHost == null || documentHost.CloseItem(removeTab);
            }

            /// <summary>
            /// The windows of a group follow no host's position here: nothing is told.
            /// </summary>
            public void InvokePositionChanged(GuiComponentsGroupEventArgs e)
            {
            }
        }

        private static Control HostControl(IControlHost host)
        {
            return host as Control ?? (host as FrmFreeFlyingDocumentsHost)?.Window;
        }

        extension(IWorkspaceItem item)
        {
            public int Id => item.ControlHost?.Id ?? 0;
        }

        extension(IControl control)
        {
            public GuiComponentsGroupMembership GuiComponentsGroup => new GuiComponentsGroupMembership(control);
        }
    }

    /// <summary>
    /// A window's place in a GUI components group.
    /// </summary>
    internal sealed class GuiComponentsGroupMembership
    {
        private readonly IControl _control;

        public GuiComponentsGroupMembership(IControl control)
        {
            _control = control;
        }

        /// <summary>
        /// The window joins the group (none with null).
        /// </summary>
        public void JoinGroup(IGuiComponentsGroup group, bool notify, bool restore)
        {
            _control.SetGroup(group);
        }
    }
}

namespace ValbeZa.GuiManager
{
    internal sealed partial class FrmFreeFlyingDocuments
    {
        /// <summary>
        /// Takes the item's tab out; the window closes with its last tab.
        /// </summary>
        internal void RemoveItem(IWorkspaceItem item)
        {
            var tab = ntabStrip.Tabs.FirstOrDefault(t => t.TabPages.Count > 0 && t.TabPages[0].Control == item);
            if (tab != null)
            {
                ntabStrip.Tabs.Remove(tab);
                ntabStrip.Controls.Remove(tab);
                ntabStrip.SelectedTabIndex = ntabStrip.Tabs.Count - 1;
            }
            if (ntabStrip.Tabs.Count > 0)
            {
                UpdateWindowCaption();
                return;
            }
            IsManualControlClosing = true;
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }
    }
}
