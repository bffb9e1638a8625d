using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Controls;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;

namespace ValbeZa.API
{
    public partial class CtlCompilationErrorsDetails : AlroniaBaseUserControl
    {
        #region Fields

        /// <summary>
        /// Core services; the settings are saved through it before the grids are filled.
        /// </summary>
        private readonly ICore _core;
        /// <summary>
        /// Errors to list; must be set before the control loads, since loading reads it without a
        /// null check.
        /// </summary>
        private CompilerErrorCollection _errors;

        #endregion


        #region Ctor

        /// <summary>
        /// The core passed here is kept for settings access and is not checked for null.
        /// </summary>
        public CtlCompilationErrorsDetails(ICore core)
        {
            InitializeComponent();
            _core = core;
            alroniaDataGridViewDetails.CellContentClick += alroniaDataGridViewDetails_CellContentClick;
        }
        #endregion


        #region Properties
        public CompilerErrorCollection Errors
        {
            get { return _errors; }
            set { _errors = value; }
        }

        /// <summary>
        /// Colour of the line drawn round the control.
        /// </summary>
        public Color BorderColor { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor, ButtonBorderStyle.Solid);
        }
        #endregion


        #region Methods

        /// <summary>
        /// Raises the <see cref="E:Load"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first so the control is fully set up before the grid is filled.
            base.OnLoad(e);
            //Load Grid
            SetDataSourceWithSelector();
        }

        /// <summary>
        /// Processes a dialog key.
        /// </summary>
        /// <param name="keyData">One of the <see cref="T:System.Windows.Forms.Keys"/> values that represents the key to process.</param>
        /// <returns>
        /// true if the keystroke was processed and consumed by the control; otherwise, false to allow further processing.
        /// </returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // close form with escape key
            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                // Escape only hides the control; the containing window stays open.
                Hide();
            }

            // Every dialog key is reported as handled, so Tab, Enter and arrows never reach the
            // base handling or move focus.
            return true;
        }


        /// <summary>
        /// With no errors, a success message is built but no window is shown; with errors, the
        /// errors window opens as a dialog. When owner is null the main window is used.
        /// </summary>
        public static void ShowErrors(ICore core, IWin32Window owner, CompileResult result)
        {
#if UNRESOLVED_API // ICore.MdiParent, CompileResult.AlertType, AlertName and CompilationTimeElapsed, CtlCompilationErrorsWindow and ShowContainerDialog stand nowhere: the control opens in a GUI manager window over the main window
            if (owner == null) owner = core.MdiParent;
            string message;

            if (result.Errors.Count == 0)
            {
                message = string.Format("Compilation of {0} \"{1}\" was successful ({2}ms).",
                                        result.AlertType.ToString().ToLower(), result.AlertName,
                                        result.CompilationTimeElapsed);
            }
            else
            {
                message = string.Format("Compilation of {0} \"{1}\" failed.", result.AlertType.ToString().ToLower(),
                                result.AlertName);
                CtlCompilationErrorsWindow ctlCompileWindow = new CtlCompilationErrorsWindow(core);
                IntPtr res = ctlCompileWindow.ShowContainerDialog(core, message, "", result.Errors);
            }
#else
            if (owner == null) owner = core.GuiManager.MainWindow;
            string message;

            if (result.Errors.Count == 0)
            {
                message = string.Format("Compilation of \"{0}\" was successful.", result.OutputFile);
            }
            else
            {
                message = "Compilation failed.";
                var control = new CtlCompilationErrorsDetails(core) { Errors = result.Errors };
                using (var window = core.GuiManager.CreateWindow(control, message, new CreateWindowSettings()))
                    window.ShowModal(owner);
            }
#endif
        }


        //Load Exception grid
        private void SetDataSourceWithSelector()
        {
            // If an error occurs during compilation, remeber to save settings before closing (else previous arrangements of columns will be lost)
            _core.Settings.Save();

            // Enumerated results
            var results = _errors.Cast<CompilerError>().ToList();

            // Errors are ordered by line number, ascending; errors without a source location have
            // line 0 and sort first.
            results.Sort((CompilerError x, CompilerError y) => x.Line.CompareTo(y.Line));

#if UNRESOLVED_API // GlobalStandards and the five-column summary grid stand nowhere: the summary grid (kind, error) lists each error with its location
            // Dispaly it on screen.
            alroniaDataGridViewError.Rows.Add("error", null, results.Count, results.First().ErrorText, GlobalStandards.CreateCultureInfo().ToString());
#endif
            // The summary lists each error with its number and location, the details its text and file.
            // Mono draws no cell text under a vertical padding: the rows keep their text centred without it.
            foreach (var grid in new[] { alroniaDataGridViewError, alroniaDataGridViewDetails })
                grid.DefaultCellStyle.Padding = new Padding(grid.DefaultCellStyle.Padding.Left, 0, grid.DefaultCellStyle.Padding.Right, 0);
            foreach (var error in results)
            {
                alroniaDataGridViewError.Rows.Add(error.IsWarning ? "warning" : "error", GetErrorDisplayString(error));
                var row = alroniaDataGridViewDetails.Rows.Add(error.IsWarning ? "warning" : "error", "»", error.ErrorText, error.FileName + (error.Line > 0 ? "(" + error.Line + "," + error.Column + ")" : string.Empty));
                alroniaDataGridViewDetails.Rows[row].Tag = error;
            }
            labelError.Text = string.Format("{0} error(s), {1} warning(s)", results.Count(r => !r.IsWarning), results.Count(r => r.IsWarning));
            if (results.Count > 0)
                pictureBox1.Image = results.All(r => r.IsWarning) ? SystemIcons.Warning.ToBitmap() : SystemIcons.Error.ToBitmap();
        }


        /// <summary>
        /// Runs each time the close button's context menu pops up, so every opening refills the
        /// detail rows.
        /// </summary>
        private void contextMenuRoundButton_Opening(object sender, EventArgs e)
        {
            // If an error occurs during compilation, remeber to save settings before closing (else previous arrangements of columns will be lost)
            _core.Settings.Save();

            // Enumerated results
            var results = _errors.Cast<CompilerError>().ToList();

            // Same order as the summary grid: by line number, ascending.
            results.Sort((CompilerError x, CompilerError y) => x.Line.CompareTo(y.Line));

            // Dispaly it on screen.
            alroniaDataGridViewDetails.Rows.Clear();
            for (int j = 0; j < results.Count; ++j) 
                alroniaDataGridViewDetails.Rows.Add(false, null, results[j].ErrorText, results[j].FileName);

            // Picks the picture from the first summary row's kind text; anything other than
            // "warning" shows the error picture. This needs the summary row that the load step
            // adds.
            pictureBox1.Image = alroniaDataGridViewError.Rows[0].Cells[0].Value.ToString() == "warning" ? SystemIcons.Warning.ToBitmap() : SystemIcons.Error.ToBitmap();
        }

        /// <summary>
        /// Builds "number: text  (Line:L, Col:C)", or "(no source location)" when line or column is
        /// 0 or below. For example, CS1002 at line 12, column 5 gives "CS1002: ; expected
        /// (Line:12, Col:5)". The format puts two spaces before the location.
        /// </summary>
        private static string GetErrorDisplayString(CompilerError error)
        {
            string location = (error.Line > 0 && error.Column > 0) ? string.Format(" (Line:{0}, Col:{1})", error.Line, error.Column) : " (no source location)";
            return string.Format("{0}: {1} {2}", error.ErrorNumber, error.ErrorText, location);
        }

        /// <summary>
        /// The link of a detail row opens the error's file at its line in the script editor.
        /// </summary>
        private void alroniaDataGridViewDetails_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            var error = e.RowIndex >= 0 && e.ColumnIndex == Mark.Index ? alroniaDataGridViewDetails.Rows[e.RowIndex].Tag as CompilerError : null;
            var scripts = _core.ApiManager == null ? null : _core.ApiManager.SciptManager;
            if (error == null || scripts == null || string.IsNullOrEmpty(error.FileName))
                return;
            scripts.EditFile(error.FileName);
            var editor = scripts.CodeEditor as ScriptEditor;
            if (editor != null)
                editor.StartEditingFile(error.FileName, "(" + error.Line + "," + error.Column + ")");
        }

        /// <summary>
        /// Event for closing the window containing the control
        /// </summary>
        private void contextMenuCloseButtonCommand_Execute(object sender, CommandEventArgs args)
        {
            //get the window container
            Form ctlCompileWindow = FindForm();
            //close the window
            ctlCompileWindow.Close();
        }

        /// <summary>
        /// Closes the nearest containing window; the same close runs from the context menu command.
        /// </summary>
        private void roundButtonClose_Click(object sender, EventArgs e)
        {
            Form ctlCompileWindow = FindForm();
            //close the window
            ctlCompileWindow.Close();
        }

        #endregion

    }
}
