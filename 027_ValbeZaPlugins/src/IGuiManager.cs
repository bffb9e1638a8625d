using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Main window services; UI objects must be used on the GUI thread, so other threads marshal
    /// their calls through Invoke or BeginInvoke.
    /// </summary>
    public interface IGuiManager : IPluginWorkspace, ISynchronizeInvoke
    {
        /// <summary>
        /// Handlers can cancel loading through CancelEventArgs.
        /// </summary>
        event EventHandler<CancelEventArgs> GuiLoading;
        event EventHandler GuiLoaded;
        event EventHandler<ClosingEventArgs> GuiClosing;
        event EventHandler<SessionSwitchEventArgs> OnSessionSwitch;
        event EventHandler StyleChanged;

        int ChartGroupCategory { get; }

        GuiStyles Style { get; }
        string Skin { get; }
        bool IsDarkSkin { get; }
        bool IsLightSkin { get; }
        bool IsDarkMode { get; }
        bool IsLoaded { get; }
        /// <summary>
        /// IsLoaded, IsReady and IsInvalid are separate states; check the one the caller actually
        /// needs.
        /// </summary>
        bool IsReady { get; }
        bool IsInvalid { get; }
        bool HandlesUtilized { get; }
        Form MainWindow { get; }
        IHostManager HostManager { get; }
        IStatusBarManager StatusBarManager { get; }
        IToolbarManager ToolbarManager { get; }
        ITrayNotificationsManager TrayNotificationsManager { get; }
        IWorkspaceManager WorkspaceManager { get; }
        IChartGroupsManager ChartGroupsManager { get; }
        IProgressService CreateProgressService();
        IProgressService CreateProgressService(IWin32Window parent);

        /// <summary>
        /// The control that owns the GUI's windows (the main window).
        /// </summary>
        Control Owner { get; }

        /// <summary>
        /// Tells the GUI that a content pane was added to or removed from the screen.
        /// </summary>
        void ContentPaneStateChanged(PaneChangeReason reason);

        /// <summary>
        /// Shows a control in a window of its own, modal to the main window, until that window closes.
        /// </summary>
        void ShowModalContentPane(Control control, bool resizable);
        IEnumerable<T> EnumerateWindows<T>();
        IWindowControlHost CreateWindow(IControl control, string name, CreateWindowSettings settings, IWin32Window parent = null);


        /// <summary>
        /// Lets a user select a color.
        /// </summary>
        /// <param name="control">The owner control</param>
        /// <param name="initColor">Initial selected color</param>
        /// <param name="alphaEditAllowed">
        /// Indicates whether the alpha component of the color can be modified.
        /// </param>
        /// <returns>User selected color</returns>
        Color GetColorFromUser(IWin32Window control, Color initColor, bool alphaEditAllowed = true);

        /// <summary>
        /// Meant for checking that the caller is on the GUI thread.
        /// </summary>
        void CheckCrossThreadAccess();

        /// <summary>
        /// These overloads exist next to the ISynchronizeInvoke members; the Action forms spare
        /// callers from casting lambdas to Delegate.
        /// </summary>
        IAsyncResult BeginInvoke(Delegate method, params object[] args);
        IAsyncResult BeginInvoke(Action method);
        object Invoke(Delegate method, params object[] args);
        object Invoke(Action method);

        /// <summary>
        /// Starts the GUI; it is expected to block until the GUI is closed.
        /// </summary>
        void Run();

        /// <summary>
        /// Returns false when the request was refused.
        /// </summary>
        bool RestartRequest();
        /// <summary>
        /// The permanently flag tells whether closing is meant to be final.
        /// </summary>
        bool CloseRequest(bool permanently);

        void OpenTermsAndConditions();

        /// <summary>
        /// Overloads take history requests, a template name, or both.
        /// </summary>
        IListChartGroup CreateListChartGroup(IInstrumentsList instrumentsList, IEnumerable<DatafeedHistoryRequest> dfRequests);

        IListChartGroup CreateListChartGroup(IInstrumentsList instrumentsList, string templateName);

        IListChartGroup CreateListChartGroup(IInstrumentsList instrumentsList, IEnumerable<DatafeedHistoryRequest> dfRequests, string templateName);

        bool HighlightInTaskbar();

        void OpenAboutWindow();

        /// <summary>
        /// Count handles exception, if thrown, can sometimes be suppressed by 
        /// </summary>
        /// <param name="win32Exception">Exception to check for count handles case</param>
        /// <returns>True if it found HE issue and popped the dialog</returns>
        bool CountHandlesException(Win32Exception win32Exception);
    }

}
