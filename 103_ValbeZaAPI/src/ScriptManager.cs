using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.API
{
    /// <summary>
    /// The user project and its editor, as the API manager hands them to the program: saves and
    /// builds the user code, opens files in the script editor and shows the compile errors.
    /// </summary>
    internal sealed class ScriptManager : IScriptManager
    {
        private readonly ICore _core;
        private readonly UserProject _userProject;
        private ScriptEditor _editor;
        private IWindowControlHost _editorWindow;

        public ScriptManager(ICore core)
        {
            _core = core;
            _userProject = new UserProject(core);
        }

        public IUserProject UserProject
        {
            get { return _userProject; }
        }

        public ICodeEditor CodeEditor
        {
            get { return _editor ?? (_editor = new ScriptEditor(this)); }
        }

        /// <summary>
        /// Saves the files changed in the editor, then compiles the project; the API manager loads
        /// the new dll on the project's Builded event.
        /// </summary>
        public CompileResult Build()
        {
            if (_editor != null)
                _editor.SaveModifiedFiles();
            return _userProject.Build();
        }

        public void BuildOnNextStartup()
        {
            _userProject.BuildOnNextStartup();
        }

        public string GetCodeBehingFileName(string sourceFileName)
        {
            return Path.Combine(Path.GetDirectoryName(sourceFileName), Path.GetFileNameWithoutExtension(sourceFileName) + ".Designer.cs");
        }

        /// <summary>
        /// The code generator (CodeFileGenerator) is out of the build, so the contents stay as
        /// written and no code-behind file is made.
        /// </summary>
        public string GenerateCode(string fileName, ref string contents, bool useStub = true, bool appendUsings = true)
        {
            return fileName;
        }

        public IEnumerable<Pair<Pair<string, string>, string>> GenerateCode(IEnumerable<Pair<string, string>> files, bool useStub = true, bool appendUsings = true)
        {
            return files.Select(f =>
            {
                var contents = f.Second;
                var file = GenerateCode(f.First, ref contents, useStub, appendUsings);
                return new Pair<Pair<string, string>, string>(new Pair<string, string>(f.First, contents), file);
            }).ToList();
        }

        public string Save(string fileName, string content)
        {
            _userProject.Save(fileName, content);
            return fileName;
        }

        /// <summary>
        /// Opens the script editor's window, when it is not open, and the file in it.
        /// </summary>
        public void EditFile(string file)
        {
            CodeEditor.StartEditFile(file);
            if (_editorWindow == null && _core.GuiManager != null)
            {
                _editorWindow = _core.GuiManager.CreateWindow(_editor, "Script Editor", new CreateWindowSettings());
                if (_editorWindow != null)
                {
                    _editorWindow.Closed += (s, e) => { _editorWindow = null; _editor = null; };
                    _editorWindow.Show();
                }
            }
        }

        public void DeleteFile(string file, bool isUseRecycleBin)
        {
            if (_editor != null)
                _editor.CloseFile(file);
            _userProject.DeleteFile(file, isUseRecycleBin);
        }

        /// <summary>
        /// Lets the user pick a file of the kind from its project folder, or name a new one, and
        /// opens it.
        /// </summary>
        public void ChoseFile(APIType type)
        {
            using (var dialog = new OpenFileDialog { Filter = "C# files (*.cs)|*.cs", InitialDirectory = GetDir(type), CheckFileExists = false })
            {
                if (dialog.ShowDialog(_core.GuiManager?.MainWindow) != DialogResult.OK)
                    return;
                var file = dialog.FileName;
                if (type == APIType.Indicator && !File.Exists(file))
                    file = CreateIndicatorWithWizard(Path.GetFileNameWithoutExtension(file));
                else if (type == APIType.Strategy && !File.Exists(file))
                    file = CreateStrategyWithWizard(Path.GetFileNameWithoutExtension(file));
                else if (type == APIType.ScriptedCondition && !File.Exists(file))
                    file = CreateConditionWithWizard(Path.GetFileNameWithoutExtension(file));
                if (file != null)
                    EditFile(file);
            }
        }

        /// <summary>
        /// A new indicator: the indicator wizard's step takes its inputs, plots and levels, and the templater writes
        /// the indicator's file into the project; null when the user cancels.
        /// </summary>
        internal string CreateIndicatorWithWizard(string name)
        {
            var step = new GUI.IndicatorWizard.GeneralControl(_userProject, _core) { IndicatorName = name };
            if (!ShowWizard("New indicator", step, 640, 520))
                return null;
            var parameters = (GUI.IndicatorWizard.IndicatorParameters)step.GetParameters();
            return _userProject.CreateIndicator(parameters.Name, new CodeFileTemplater(_core).GenerateIndicator(parameters));
        }

        /// <summary>
        /// A new strategy: the strategy wizard's step takes its inputs, and its OK writes the strategy's file into the
        /// project and builds it; null when the user cancels.
        /// </summary>
        internal string CreateStrategyWithWizard(string name)
        {
            var step = new GUI.StrategyWizard.GeneralControl(_userProject, _core) { StrategyName = name };
            return ShowWizard("New strategy", step, 520, 360) ? step.StrategyFile : null;
        }

        /// <summary>
        /// A new scripted condition: the condition wizard's step takes its name, valid bars, minimum duration and
        /// flags, and the templater writes the condition's file into the project; null when the user cancels.
        /// </summary>
        internal string CreateConditionWithWizard(string name)
        {
            var step = new GUI.ConditionWizard.GeneralControl(_userProject, _core) { ConditionName = name };
            if (!ShowWizard("New scripted condition", step, 640, 520))
                return null;
            var parameters = (GUI.ConditionWizard.ConditionParameters)step.GetParameters();
            var file = Path.Combine(_userProject.ScriptedConditionsDir, parameters.Name + ".cs");
            _userProject.Save(file, new CodeFileTemplater(_core).GenerateCondition(parameters));
            return file;
        }

        /// <summary>
        /// Shows a wizard step in its own dialog; true when the step closes it with OK. The step outlives the dialog.
        /// </summary>
        private bool ShowWizard(string text, Control step, int width, int height)
        {
            using (var form = new Form { Text = text, Size = new System.Drawing.Size(width, height), StartPosition = FormStartPosition.CenterParent })
            {
                step.Dock = DockStyle.Fill;
                form.Controls.Add(step);
                var ok = form.ShowDialog(_core.GuiManager?.MainWindow) == DialogResult.OK;
                // The step's grids are read after the dialog: the form's disposal must not take them with it.
                form.Controls.Remove(step);
                return ok;
            }
        }

        private string GetDir(APIType type)
        {
            switch (type)
            {
                case APIType.Indicator: return _userProject.IndicatorsDir;
                case APIType.Strategy: return _userProject.StrategiesDir;
                case APIType.Column: return _userProject.ColumnsDir;
                case APIType.Scann: return _userProject.ConditionsDir;
                case APIType.AlertHandler: return _userProject.AlertHandlersDir;
                case APIType.ScriptedCondition: return _userProject.ScriptedConditionsDir;
                default: return Path.GetDirectoryName(_userProject.ProjectPath);
            }
        }

        public IWindowControlHost CreateCompilationErrorDlg(CompileResult result)
        {
            var control = new CtlCompilationErrorsDetails(_core) { Errors = result.Errors };
            return _core.GuiManager.CreateWindow(control, "Compilation errors", new CreateWindowSettings());
        }
    }
}
