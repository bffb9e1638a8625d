using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.API.GUI.AlertHandlerWizard;
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.Core;
using Xunit;

namespace ValbeZa.Tests.ValbeZaAPI
{
    public class CodeFileTemplaterTests
    {
        /// <summary>
        /// The source the templater writes for the indicator wizard's settings (inputs of each type, a plot, a level,
        /// an oscillator) compiles in the user project; the indicator has the inputs with their defaults, its output
        /// and level, and its output follows the input series.
        /// </summary>
        [Fact]
        public void IndicatorWizardsGeneratedSourceCompilesIntoItsIndicator()
        {
            var core = NewCore();
            var source = new CodeFileTemplater(core).GenerateIndicator(new IndicatorParameters
            {
                Name = "WizardMade",
                Description = "Made by the \"wizard\"",
                InputParameters = new List<InputParameter>
                {
                    new InputParameter { Name = "Period", InputType = InputTypes.Int, Default = "14" },
                    new InputParameter { Name = "Factor", InputType = InputTypes.Double, Default = "1.5" },
                    new InputParameter { Name = "Smooth", InputType = InputTypes.Bool, Default = "True" },
                    new InputParameter { Name = "Label", InputType = InputTypes.String, Default = "a \"b\"" }
                },
                PlotParams = new List<PlotsParam> { new PlotsParam { Name = "Output 1", Style = OutputSerieDrawStyle.Line, Color = Color.Peru } },
                OscilatorParametrses = new List<OscilatorParameter> { new OscilatorParameter { Name = "Unit 1", Value = 70.5, Color = Color.FromArgb(10, 20, 30) } }
            });
            var scripts = core.ApiManager.SciptManager;
            scripts.UserProject.CreateIndicator("WizardMade", source);
            Assert.DoesNotContain(scripts.Build().Errors.Cast<System.CodeDom.Compiler.CompilerError>(), e => !e.IsWarning);

            var indicator = (IndicatorBase)core.ApiManager.CreateIndicator("WizardMade");
            var type = indicator.GetType();
            Assert.Equal((14, 1.5, true, "a \"b\""), ((int)type.GetProperty("Period").GetValue(indicator), (double)type.GetProperty("Factor").GetValue(indicator),
                (bool)type.GetProperty("Smooth").GetValue(indicator), (string)type.GetProperty("Label").GetValue(indicator)));
            Assert.NotNull(type.GetProperty("Output_1"));
            Assert.Contains("Add(new OutputDescriptor(System.Drawing.Color.Peru, OutputSerieDrawStyle.Line, \"Output 1\"));", source);
            Assert.Contains("Add(new LevelLine(System.Drawing.Color.FromArgb(255, 10, 20, 30), 70.5, \"Unit 1\"));", source);
        }

        /// <summary>
        /// Scripting > Indicator... with a new name: the indicator wizard opens with that name (its grids set up without
        /// an error), and its OK writes the indicator's file, with the plot typed into its grid, into the project, which
        /// compiles into the indicator.
        /// </summary>
        [Fact]
        public void NewIndicatorFileIsWrittenByTheWizard()
        {
            var core = NewCore();
            var scripts = (ScriptManager)core.ApiManager.SciptManager;
            OnStep<ValbeZa.API.GUI.IndicatorWizard.GeneralControl>(step =>
            {
                var ok = (Button)Field(step, "btnOk");
                if (!ok.Enabled)
                    return true;
                var grid = (DataGridView)Field(step, "dgvPlots");
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "MyPlot";
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                ok.PerformClick();
                return false;
            });
            Exception thrown = null;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => thrown = thrown ?? e.Exception;
            Application.ThreadException += onError;
            var file = scripts.CreateIndicatorWithWizard("FromWizard");
            Application.ThreadException -= onError;
            Assert.Null(thrown);
            Assert.Equal(Path.Combine(scripts.UserProject.IndicatorsDir, "FromWizard.cs"), file);
            Assert.Contains("\"MyPlot\"));", File.ReadAllText(file));
            Assert.DoesNotContain(scripts.Build().Errors.Cast<System.CodeDom.Compiler.CompilerError>(), e => !e.IsWarning);
            Assert.Equal("FromWizard", core.ApiManager.CreateIndicator("FromWizard").GetType().Name);
        }

        /// <summary>
        /// The indicator wizard, as Scripting > Indicator... opens it, shows the inputs grid's Name column as wide as its
        /// Type column, so the name typed there can be seen (beside the four added columns it had shrunk to 5 px).
        /// </summary>
        [Fact]
        public void InputNameColumnOfTheIndicatorWizardCanBeSeen()
        {
            var scripts = (ScriptManager)NewCore().ApiManager.SciptManager;
            int[] widths = null;
            OnStep<ValbeZa.API.GUI.IndicatorWizard.GeneralControl>(step =>
            {
                var grid = (DataGridView)Field(step, "dgvParams");
                widths = new[] { grid.Columns[0].Width, grid.Columns[1].Width };
                ((Button)Field(step, "btnCancel")).PerformClick();
                return false;
            });
            Assert.Null(scripts.CreateIndicatorWithWizard("NameColumn"));
            Assert.True(widths[0] >= widths[1], "Name " + widths[0] + " px, Type " + widths[1] + " px");
        }

        /// <summary>
        /// A plot name typed into the indicator step's new plot row is that plot's name (Mono adds the row after the
        /// typed name is in it).
        /// </summary>
        [Fact]
        public void PlotNameTypedIntoTheNewRowStays()
        {
            var core = NewCore();
            using (var form = new Form())
            {
                var step = new ValbeZa.API.GUI.IndicatorWizard.GeneralControl(core.ApiManager.SciptManager.UserProject, core) { IndicatorName = "Typed" };
                form.Controls.Add(step);
                form.Show();
                var grid = (DataGridView)Field(step, "dgvPlots");
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "MyPlot";
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.Equal(new[] { "MyPlot" }, ((IndicatorParameters)step.GetParameters()).PlotParams.Select(p => p.Name).ToArray());
            }
        }

        /// <summary>
        /// Scripting > Strategy... with a new name: the strategy wizard opens with that name; its OK writes the
        /// strategy's file with the grid's inputs (a property and an unticked one, a constant) and builds the project,
        /// which then has the strategy.
        /// </summary>
        [Fact]
        public void NewStrategyFromTheWizardCompiles()
        {
            var core = NewCore();
            var scripts = (ScriptManager)core.ApiManager.SciptManager;
            OnStep<ValbeZa.API.GUI.StrategyWizard.GeneralControl>(step =>
            {
                ((DataGridView)Field(step, "dgvParams")).DataSource = new List<InputParameter>
                {
                    new InputParameter { Name = "Period", InputType = InputTypes.Int, Default = "20" },
                    new InputParameter { Name = "Risk", InputType = InputTypes.Double, Default = "0.5", IsInput = false }
                };
                ((Button)Field(step, "btnOK")).PerformClick();
                return false;
            });
            var file = scripts.CreateStrategyWithWizard("FromWizard");
            Assert.Equal(Path.Combine(scripts.UserProject.StrategiesDir, "FromWizard.cs"), file);
            Assert.Contains("public const double Risk", File.ReadAllText(file));
            var strategy = core.ApiManager.CreateStrategy("FromWizard");
            Assert.Equal(20, (int)strategy.GetType().GetProperty("Period").GetValue(strategy));
        }

        /// <summary>
        /// The strategy wizard's ValueType list offers the four input types once each (Int stood twice, with None and the
        /// types the templater alone knows).
        /// </summary>
        [Fact]
        public void StrategyWizardOffersEachInputTypeOnce()
        {
            var scripts = (ScriptManager)NewCore().ApiManager.SciptManager;
            object offered = null;
            OnStep<ValbeZa.API.GUI.StrategyWizard.GeneralControl>(step =>
            {
                offered = ((DataGridViewComboBoxColumn)((DataGridView)Field(step, "dgvParams")).Columns["ValueType"]).DataSource;
                ((Button)Field(step, "btnCancel")).PerformClick();
                return false;
            });
            Assert.Null(scripts.CreateStrategyWithWizard("Types"));
            Assert.Equal(new[] { InputTypes.Bool, InputTypes.Double, InputTypes.Int, InputTypes.String }, ((System.Collections.IEnumerable)offered).Cast<InputTypes>().ToArray());
        }

        /// <summary>
        /// A name typed into the Name cell of an input's row in the strategy step's grid is that input's name, and the
        /// step's inputs are the rows typed into: the grid's empty last row is none (Mono adds the row once the new row
        /// is entered, and binds further items of the list to the new row).
        /// </summary>
        [Fact]
        public void InputNameTypedIntoTheStrategyGridStays()
        {
            var core = NewCore();
            using (var form = new Form())
            {
                var step = new ValbeZa.API.GUI.StrategyWizard.GeneralControl(core.ApiManager.SciptManager.UserProject, core) { StrategyName = "Typed" };
                form.Controls.Add(step);
                form.Show();
                var grid = (DataGridView)Field(step, "dgvParams");
                grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[1];
                grid.CurrentCell = grid.Rows[0].Cells[1];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "Period";
                grid.NotifyCurrentCellDirty(true);
                grid.EndEdit();
                grid.CurrentCell = grid.Rows[0].Cells[3];
                Assert.Equal(new[] { "Period" }, ((ValbeZa.API.GUI.StrategyWizard.StrategyParameters)step.GetParameters()).InputParameters.Select(p => p.Name).ToArray());
            }
        }

        /// <summary>
        /// The condition wizard's OK writes the condition with its valid bars and minimum duration; built, it holds
        /// where the rule (an up bar) held on two bars in a row ending at most one bar ago.
        /// </summary>
        [Fact]
        public void NewConditionFromTheWizardHoldsOnItsBars()
        {
            var core = NewCore();
            var scripts = (ScriptManager)core.ApiManager.SciptManager;
            OnStep<ValbeZa.API.GUI.ConditionWizard.GeneralControl>(step =>
            {
                ((NumericUpDown)Field(step, "nudValidBars")).Value = 1;
                ((NumericUpDown)Field(step, "nudMinDuration")).Value = 2;
                ((Button)Field(step, "btnOK")).PerformClick();
                return false;
            });
            var file = scripts.CreateConditionWithWizard("TwoUp");
            Assert.Equal(Path.Combine(scripts.UserProject.ScriptedConditionsDir, "TwoUp.cs"), file);
            Assert.Empty(scripts.Build().Errors);
            var condition = (ScriptedConditionBase)core.ApiManager.CreateScriptedCondition("TwoUp");
            var instrument = new ValbeZa.Plugins.Instrument(null) { Symbol = "AAA" };
            var bars = new ValbeZa.Helper.BarStore(instrument, ValbeZa.Plugins.TimeFrame.Day1);
            bars.AddRange(new[] { 10, 11, 12, 11, 10, 9.0 }.Select((c, i) => new ValbeZa.Plugins.Bar(new DateTime(2026, 3, 2).AddDays(i), c, c, c, c, 100)));
            var calculator = new ValbeZa.API.ScanningEscort.ScanCalculator(new ValbeZa.API.ScanningEscort.ScanLexem[]
            {
                new ValbeZa.API.ScanningEscort.ScanToolScriptedCondition(condition).GetLexem(),
                new ValbeZa.API.ScanningEscort.Operations.CompareOperationsProvider().CreateLexem(">", 0),
                new ValbeZa.API.ScanningEscort.ScanLexemValue(0.0)
            }, ValbeZa.Plugins.TimeFrame.Day1, (i, tf) => bars);
            Assert.Equal(new[] { false, false, true, true, false, false }, Enumerable.Range(0, 6).Select(b => calculator.IsTrue(instrument, 5 - b)).ToArray());
        }

        /// <summary>
        /// The strategy convert step converts a NinjnorneTix strategy file (namespace, event names and orders become
        /// ValbeZa's, a call with no counterpart a comment), and its OK writes it into the project, which builds.
        /// </summary>
        [Fact]
        public void ConvertedNinjnorneTixStrategyCompiles()
        {
            var core = NewCore();
            var source = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".cs");
            File.WriteAllLines(source, new[]
            {
                "using System;", "using NinjnorneTix.Strategy;", "namespace NinjnorneTix.Strategy", "{",
                "public class Converted : Strategy", "{",
                "    protected override void Initialize() { CalculateOnBarClose = true; }",
                "    protected override void OnBarUpdate()", "    {",
                "        if (CurrentBar > 0 && Input[0] > Input[1]) EnterLong(2, \"Up\"); else ExitLong();",
                "        Print(\"bar \" + CurrentBar);", "    }", "}", "}"
            });
            var scripts = (ScriptManager)core.ApiManager.SciptManager;
            using (var form = new Form())
            {
                var step = new ValbeZa.API.GUI.StrategyWizard.ConvertControl(scripts.UserProject, core);
                form.Controls.Add(step);
                form.Show();
                ((TextBox)Field(step, "txtName")).Text = "Converted";
                ((TextBox)Field(step, "txtScript")).Text = source;
                ((Button)Field(step, "btnOpenFile")).PerformClick();
                ((Button)Field(step, "btnOK")).PerformClick();
            }
            var script = File.ReadAllText(Path.Combine(scripts.UserProject.StrategiesDir, "Converted.cs"));
            Assert.Contains("SubmitOrder(0, OrderDirection.Buy, OrderType.Market, 2, 0, 0, \"\", \"Up\")", script);
            Assert.Contains("// Print(", script);
            Assert.NotNull(core.ApiManager.CreateStrategy("Converted"));
        }

        /// <summary>
        /// An AlroniaScript whose comment speaks of a classic setup converts with that line as it was: no base class
        /// and no brace are added to it.
        /// </summary>
        [Fact]
        public void AlroniaScriptCommentNamingAClassStaysAsItIs()
        {
            var converted = new ValbeZa.API.ScriptConverter(null).ConvertToScript(new[] { "// a classic breakout", "Value = Close;" });
            Assert.Equal("// a classic breakout" + Environment.NewLine + "Value.Set(Close);" + Environment.NewLine, converted);
        }

        private static ACore NewCore()
        {
            var root = Path.Combine(Path.GetTempPath(), "valbeza-wizard-" + Guid.NewGuid().ToString("N"));
            var core = new ACore();
            core.Load(new[] { "-u", Path.Combine(root, "User"), "-d", Path.Combine(root, "Data"), "-s" });
            return core;
        }

        private static object Field(object step, string name)
        {
            return step.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(step);
        }

        /// <summary>
        /// Once a wizard form shows its step, acts on it until the action returns false.
        /// </summary>
        private static void OnStep<T>(Func<T, bool> act) where T : Control
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var step = Application.OpenForms.Cast<Form>().SelectMany(f => f.Controls.OfType<T>()).FirstOrDefault();
                if (step != null && !act(step))
                    timer.Stop();
            };
            timer.Start();
        }

        private sealed class AlertHandlerStep : ValbeZa.API.GUI.AlertHandlerWizard.GeneralControl
        {
            public AlertHandlerStep(ValbeZa.Plugins.ICore core) : base(core) { }
            public void Ok() { btnOK.PerformClick(); }
        }

        /// <summary>
        /// The alert-handler wizard step starts from its default name and description; OK closes its form with them,
        /// and the alert handler the templater writes from them compiles in the user project.
        /// </summary>
        [Fact]
        public void AlertHandlerWizardStepsParametersGiveACompiledAlertHandler()
        {
            var core = NewCore();
            using (var form = new Form())
            {
                var step = new AlertHandlerStep(core);
                form.Controls.Add(step);
                form.Show();
                step.Ok();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                var parameters = (AlertHandlerParameters)step.GetParameters();
                Assert.Equal(("Entry", "Entry System"), (parameters.Name, parameters.Description));

                var scripts = core.ApiManager.SciptManager;
                scripts.UserProject.CreateAlertHandler(parameters.Name, new CodeFileTemplater(core).GenerateAlertHandler(parameters));
                var result = scripts.Build();
                Assert.DoesNotContain(result.Errors.Cast<System.CodeDom.Compiler.CompilerError>(), e => !e.IsWarning);
                Assert.NotNull(System.Reflection.Assembly.LoadFile(result.OutputFile).GetType("ValbeZa.UserCode.Entry"));
            }
        }
    }
}
