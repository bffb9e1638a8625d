using System.CodeDom.Compiler;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.GuiManager.Properties;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Backtesting;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// The main window's scripting menu: the user project's indicators, strategies and scripted
    /// conditions in the script editor, compiling the project and its package references, the
    /// Scanning Escort builder.
    /// </summary>
    internal static class ScriptingMenu
    {
        public static ToolStripMenuItem Create(ICore core)
        {
            var scripts = core.ApiManager.SciptManager;
            var scripting = new ToolStripMenuItem(Resources.FrmMainHost_ScriptingCondition) { Name = "Scripting" };
            scripting.DropDownItems.Add(new ToolStripMenuItem("&Indicator...", null, (s, e) => scripts.ChoseFile(APIType.Indicator)) { Name = "ScriptIndicator" });
            scripting.DropDownItems.Add(new ToolStripMenuItem("&Strategy...", null, (s, e) => scripts.ChoseFile(APIType.Strategy)) { Name = "ScriptStrategy" });
            scripting.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_NewScriptingCondition + "...", null, (s, e) => scripts.ChoseFile(APIType.ScriptedCondition)) { Name = "ScriptCondition" });
            scripting.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_Alert_Handler + "...", null, (s, e) => scripts.ChoseFile(APIType.AlertHandler)) { Name = MainMenuItems.ScriptingAlertHandler.ToString() });
            scripting.DropDownItems.Add(new ToolStripSeparator());
            scripting.DropDownItems.Add(new ToolStripMenuItem("&Compile", null, (s, e) => Compile(core, scripts)) { Name = "Compile", ToolTipText = Resources.FrmMainHost_Compile });
            scripting.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_Scripting_References, null, (s, e) =>
            {
                using (var dialog = new ValbeZa.API.SelectReferenceDialog(scripts.UserProject))
                    dialog.ShowDialog(core.GuiManager.MainWindow);
            }) { Name = "References" });
            // Strategy Handling: the strategy manager's window of the running strategies, and the backtest window.
            var handling = new ToolStripMenuItem(Resources.FrmMainHost_StrategyHandling) { Name = "StrategyHandling" };
            var strategies = core.StrategyManager as IPluginWorkspace;
            if (strategies != null)
                handling.DropDownItems.Add(new ToolStripMenuItem(strategies.Name, Resources.Img_StrategyManager, (s, e) => core.GuiManager.CreateWindow(strategies.Restore(null, null), strategies.Name, new CreateWindowSettings())?.Show()) { Name = "StrategyManager" });
            var backtesting = core.Plugins.OfType<IBacktestingManager>().OfType<IPluginWorkspace>().FirstOrDefault();
            if (backtesting != null)
                handling.DropDownItems.Add(new ToolStripMenuItem(backtesting.Name, null, (s, e) => core.GuiManager.CreateWindow(backtesting.Restore(null, null), backtesting.Name, new CreateWindowSettings())?.Show()) { Name = "Backtesting" });
            if (handling.DropDownItems.Count > 0)
                scripting.DropDownItems.Add(handling);
            scripting.DropDownItems.Add(new ToolStripMenuItem(Resources.FrmMainHost_ScanningEscortMenuItem, Resources.Img_ScanningEscort, (s, e) =>
                core.GuiManager.CreateWindow(new ValbeZa.API.ScanningEscort.ScanningEscortControl(core), Resources.FrmMainHost_ScanningEscortMenuItem, new CreateWindowSettings())?.Show()) { Name = MainMenuItems.ScanningEscortInMenu.ToString() });
            return scripting;
        }

        /// <summary>
        /// Builds the user project; its errors open in the compilation errors window.
        /// </summary>
        private static void Compile(ICore core, IScriptManager scripts)
        {
            var result = scripts.Build();
            if (result.Errors.Cast<CompilerError>().Any(e => !e.IsWarning))
                scripts.CreateCompilationErrorDlg(result)?.Show();
            else
                MessageBox.Show(core.GuiManager.MainWindow, "Compiled: " + result.OutputFile, Resources.FrmMainHost_ScriptingCondition);
        }
    }
}
