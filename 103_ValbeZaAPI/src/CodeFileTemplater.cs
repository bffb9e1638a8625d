using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using ValbeZa.API.GUI.ConditionWizard;
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.API.GUI.StrategyWizard;
using ValbeZa.API.GUI.AlertHandlerWizard;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Code file templater.
    /// </summary>
    internal sealed class CodeFileTemplater
    {
        #region Constansts

        /// <summary>
        /// Constant of output.
        /// </summary>
        public const string TargetName = "Target";

        /// <summary>
        /// Constant of input.
        /// </summary>
        public const string EntryName = "Entry";

        /// <summary>
        /// Constant of stop.
        /// </summary>
        public const string StopName = "Stop";

        #endregion

        #region Static Fields

        /// <summary>
        /// Static string collection of usings.
        /// </summary>
        private static readonly IEnumerable<string> Usings =
            new[]
            {
                "System",
                "System.Collections.Generic",
                "System.ComponentModel",
                "System.Drawing",
                "System.Drawing.Drawing2D",
                "System.Linq",
                "System.Xml",
                "System.Xml.Serialization"
            };

        #endregion

        #region Fields

        /// <summary>
        /// A field of the core for this instance.
        /// </summary>
        private readonly ICore core;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CodeFileTemplater class.
        /// </summary>
        /// <param name="core">A core cast to ICore interface.</param>
        public CodeFileTemplater(ICore core)
        {
            // Held for the instance's lifetime; the constructor accepts whatever reference it is
            // given.
            this.core = core;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Generates the code of a specifyed indicator.
        /// </summary>
        /// <param name="parameters">An indicator parameters.</param>
        public string GenerateIndicator(IndicatorParameters parameters)
        {
            var x = new StringBuilder();
            AppendUserClassStart(x, parameters.Name, parameters.Description, "Indicator", parameters.InputParameters);
            AppendInit(x, parameters.PlotParams, parameters.OscilatorParametrses, parameters.IsOverlay, parameters.CalculateOnBarClose);
            AppendCalculate(x, parameters.PlotParams);
            AppendUserClassEnd(x, parameters.InputParameters, parameters.PlotParams);
            return x.ToString();
        }

        /// <summary>
        /// Generates the code of a specifyed condition.
        /// </summary>
        /// <param name="parameters">A condition parameters.</param>
        public string GenerateCondition(ConditionParameters parameters)
        {
            var x = new StringBuilder();
            var plots = parameters.PlotParams.Count > 0 ? parameters.PlotParams : new List<PlotsParam> { new PlotsParam { Name = "Occurred", Color = Color.Green } };
            AppendUserClassStart(x, parameters.Name, parameters.Description, "ScriptedCondition", parameters.InputParameters);
            AppendInit(x, plots, null, parameters.IsOverlay, parameters.CalculateOnBarClose);
            AppendConditionCalculate(x, plots, parameters.InputParameters);
            AppendUserClassEnd(x, parameters.InputParameters, plots);
            return x.ToString();
        }

        /// <summary>
        /// Appends the usings, the user code's namespace and the class head with its inputs' constants and fields.
        /// </summary>
        private static void AppendUserClassStart(StringBuilder x, string name, string description, string baseClass, List<InputParameter> inputs)
        {
            inputs = inputs ?? new List<InputParameter>();
            AppendHeader(x);
            AppendUsings(x, new[] { "ValbeZa.API", "ValbeZa.Custom", "ValbeZa.Plugins" });
            x.AppendLine();
            x.AppendLine("namespace ValbeZa.UserCode");
            x.AppendLine("{");
            x.AppendLine("/// <summary>");
            x.AppendFormat("/// {0}", FormatInputDescription(string.IsNullOrEmpty(description) ? name : description)).AppendLine();
            x.AppendLine("/// </summary>");
            x.AppendFormat("[Description(\"{0}\")]", (description ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", " ")).AppendLine();
            x.AppendFormat("public class {0} : {1}", name, baseClass).AppendLine();
            x.AppendLine("{");
            AppendConstantsRegion(x);
            AppendInputConstants(x, inputs);
            AppendInputFields(x, inputs);
        }

        /// <summary>
        /// Appends OnInit: an output a plot, a level line a level, the overlay and the calculation on closed bars.
        /// </summary>
        private static void AppendInit(StringBuilder x, List<PlotsParam> plots, List<OscilatorParameter> levels, bool isOverlay, bool calculateOnBarClose)
        {
            x.AppendLine();
            x.AppendLine("\tprotected override void OnInit()");
            x.AppendLine("\t{");
            foreach (var plot in plots ?? new List<PlotsParam>())
                x.AppendFormat("\t\tAdd(new OutputDescriptor({0}, OutputSerieDrawStyle.{1}, \"{2}\"));", FormatColor(plot.Color), GetDrawStyleName(plot.Style), plot.Name).AppendLine();
            foreach (var level in levels ?? new List<OscilatorParameter>())
                x.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "\t\tAdd(new LevelLine({0}, {1}, \"{2}\"));", FormatColor(level.Color), level.Value, level.Name).AppendLine();
            x.AppendFormat("\t\tIsOverlay = {0};", isOverlay ? "true" : "false").AppendLine();
            x.AppendFormat("\t\tCalculateOnClosedBar = {0};", calculateOnBarClose ? "true" : "false").AppendLine();
            x.AppendLine("\t}");
        }

        /// <summary>
        /// Appends OnCalculate, which sets each output to the input series until the user writes the rule.
        /// </summary>
        private static void AppendCalculate(StringBuilder x, List<PlotsParam> plots)
        {
            x.AppendLine();
            x.AppendLine("\tprotected override void OnCalculate()");
            x.AppendLine("\t{");
            foreach (var plot in plots ?? new List<PlotsParam>())
                x.AppendFormat("\t\t{0}.Set(InSeries[0]);", ToIdentifier(plot.Name)).AppendLine();
            x.AppendLine("\t}");
        }

        /// <summary>
        /// Appends a condition's OnCalculate: each plot is 1 when the rule held on Min. Duration bars in a row that end
        /// within Valid Bars bars ago, else 0; the rule itself is a method the user writes (an up bar until then).
        /// </summary>
        private static void AppendConditionCalculate(StringBuilder x, List<PlotsParam> plots, List<InputParameter> inputs)
        {
            Func<string, string, string> input = (name, otherwise) => inputs.Any(i => i.Name == name) ? name : otherwise;
            x.AppendLine();
            x.AppendLine("\tprotected override void OnCalculate()");
            x.AppendLine("\t{");
            x.AppendLine("\t\tvar occurred = false;");
            x.AppendFormat("\t\tfor (int valid = 0; valid <= {0} && !occurred; valid++)", input("ValidBars", "0")).AppendLine();
            x.AppendLine("\t\t{");
            x.AppendFormat("\t\t\toccurred = ProcessingBarIndex >= valid + {0};", input("MinDuration", "1")).AppendLine();
            x.AppendFormat("\t\t\tfor (int i = valid; i < valid + {0} && occurred; i++)", input("MinDuration", "1")).AppendLine();
            x.AppendLine("\t\t\t\toccurred = Rule(i);");
            x.AppendLine("\t\t}");
            foreach (var plot in plots)
                x.AppendFormat("\t\t{0}.Set(occurred ? 1 : 0);", ToIdentifier(plot.Name)).AppendLine();
            x.AppendLine("\t}");
            x.AppendLine();
            x.AppendLine("\tprivate bool Rule(int barsAgo)");
            x.AppendLine("\t{");
            x.AppendLine("\t\treturn InSeries[barsAgo] > InSeries[barsAgo + 1];");
            x.AppendLine("\t}");
        }

        /// <summary>
        /// Appends the inputs' properties, an output series property a plot, and closes the class and namespace.
        /// </summary>
        private static void AppendUserClassEnd(StringBuilder x, List<InputParameter> inputs, List<PlotsParam> plots)
        {
            x.AppendLine();
            x.AppendLine("\t#region Properties");
            x.AppendLine();
            AppendInputProperties(x, inputs ?? new List<InputParameter>());
            var index = 0;
            foreach (var plot in plots ?? new List<PlotsParam>())
            {
                x.AppendLine("\t[Browsable(false)]");
                x.AppendLine("\t[XmlIgnore]");
                x.AppendFormat("\tpublic DataSeries {0}", ToIdentifier(plot.Name)).AppendLine();
                x.AppendLine("\t{");
                x.AppendFormat("\t\tget {{ return Outputs[{0}]; }}", index++).AppendLine();
                x.AppendLine("\t}");
                x.AppendLine();
            }
            x.AppendLine("\t#endregion");
            x.AppendLine("}");
            x.AppendLine("}");
        }

        /// <summary>
        /// A plot's name as a property name: "Output 1" gives "Output_1".
        /// </summary>
        private static string ToIdentifier(string a)
        {
            var b = new string((a ?? string.Empty).Select(ch => char.IsLetterOrDigit(ch) ? ch : '_').ToArray());
            return b.Length == 0 || char.IsDigit(b[0]) ? "_" + b : b;
        }

        /// <summary>
        /// Appends all using entries.
        /// </summary>
        /// <param name="x">A string builder to append.</param>
        private static void AppendHeader(StringBuilder x)
        {
            // The fixed namespace list goes first so every generated class compiles against the
            // same imports.
            AppendUsings(x, Usings);
            // Blank line separates the using block from the class that follows.
            x.AppendLine();
        }

        /// <summary>
        /// Appends the using entries.
        /// </summary>
        /// <param name="a">A string builder.</param>
        /// <param name="b">The namespaces to append.</param>
        private static void AppendUsings(StringBuilder a, IEnumerable<string> b)
        {
            // Each namespace becomes one "using X;" line ending in a newline, so "System" yields
            // "using System;" plus a line break. An empty sequence appends nothing.
            a.Append(b.Aggregate(string.Empty, (sum, op) => sum + string.Format("using {0};", op) + Environment.NewLine));
        }

        /// <summary>
        /// Generates the code of a specifyed strategy.
        /// </summary>
        /// <param name="parameters">A strategy parameters.</param>
        public string GenerateStrategy(StrategyParameters parameters)
        {
            var x = new StringBuilder();
            AppendUserClassStart(x, parameters.Name, parameters.Description, "Strategy", parameters.InputParameters);
            x.AppendLine();
            x.AppendLine("\tprotected override void OnInit()");
            x.AppendLine("\t{");
            x.AppendFormat("\t\tCalculateOnClosedBar = {0};", parameters.CalculateOnBarClose ? "true" : "false").AppendLine();
            x.AppendLine("\t}");
            x.AppendLine();
            x.AppendLine("\tprotected override void OnCalculate()");
            x.AppendLine("\t{");
            x.AppendLine("\t}");
            AppendUserClassEnd(x, parameters.InputParameters, null);
            return x.ToString();
        }

        /// <summary>
        /// Appends a strategy class.
        /// </summary>
        /// <param name="a">A string builder to append.</param>
        /// <param name="b">A string input.</param>
        /// <param name="c">A string output.</param>
        private static void AppendStrategyClass(StringBuilder a, string b, string c)
        {
            // The class name puts the output before the input: input "Entry" and output "Target"
            // give "TargetEntryStrategy", while the summary reads "Entry - Target". The attributes
            // bind it to the base signal manager and entry/exit options.
            a
                .AppendLine("/// <summary>")
                .AppendFormat("/// {0} - {1}", b, c)
                .AppendLine()
                .AppendFormat("/// {0} to {1}.", b, c)
                .AppendLine()
                .AppendLine("/// </summary>")
                .AppendLine("[IsInstantiable(true)]")
                .AppendLine("[Description(\"Strategy description.\")]")
                .AppendLine("[HelpLink(\"http://www.trading-platform.example/\")]")
                .AppendLine("[SignalManager(typeof(BaseSignalManager))]")
                .AppendLine("[OptionsProperties(typeof(EntryExitStrategyOptions))]")
                .AppendLine("[XmlInclude(typeof(EntryExitStrategyOptions))]")
                .AppendFormat("public class {0}{1}Strategy : UserStrategy", c, b)
                .AppendLine()
                .AppendLine("{");

            // Closes the class with an empty body, leaving one blank line inside the braces.
            a
                .AppendLine()
                .AppendLine("}");
        }

        /// <summary>
        /// Generates the code of a specifyed alert handler.
        /// </summary>
        /// <param name="parameters">An alert handler parameters.</param>
        public string GenerateAlertHandler(AlertHandlerParameters parameters)
        {
            var x = new StringBuilder();
            AppendHeader(x);
            AppendUsings(x, new[] { "ValbeZa.Plugins" });
            x.AppendLine();
            x.AppendLine("namespace ValbeZa.UserCode");
            x.AppendLine("{");
            x.AppendLine("/// <summary>");
            x.AppendFormat("/// {0}", FormatInputDescription(string.IsNullOrEmpty(parameters.Description) ? parameters.Name : parameters.Description)).AppendLine();
            x.AppendLine("/// </summary>");
            x.AppendFormat("public class {0} : IAlertHandler", parameters.Name).AppendLine();
            x.AppendLine("{");
            x.AppendLine("}");
            x.AppendLine("}");
            return x.ToString();
        }

        /// <summary>
        /// Appends an alert handler class.
        /// </summary>
        /// <param name="a">A string builder to append.</param>
        /// <param name="b">A string input.</param>
        /// <param name="c">A string output.</param>
        private static void AppendAlertHandlerClass(StringBuilder a, string b, string c)
        {
            // Named output then input plus "AlertHandler", e.g. "TargetEntryAlertHandler", and
            // implements IAlertHandler rather than deriving from a base class.
            a
                .AppendLine("/// <summary>")
                .AppendFormat("/// {0} - {1}", b, c)
                .AppendLine()
                .AppendFormat("/// {0} to {1}.", b, c)
                .AppendLine()
                .AppendLine("/// </summary>")
                .AppendLine("[IsInstantiable(true)]")
                .AppendLine("[Description(\"Alert Handler description.\")]")
                .AppendLine("[HelpLink(\"http://www.trading-platform.example/\")]")
                .AppendFormat("public class {0}{1}AlertHandler : IAlertHandler", c, b)
                .AppendLine()
                .AppendLine("{");

            // Closes the alert handler class with an empty body.
            a
                .AppendLine()
                .AppendLine("}");
        }

        /// <summary>
        /// Appends an indicator class.
        /// </summary>
        /// <param name="a">A string builder to append.</param>
        /// <param name="c">A string input.</param>
        /// <param name="d">A string output.</param>
        private static void AppendIndicatorClass(StringBuilder a, string c, string d)
        {
            // No suffix is added: input "Entry" and output "Target" give class "EntryTarget"; the
            // attribute places it on the price chart pane by default.
            a
                .AppendLine("/// <summary>")
                .AppendFormat("/// {0} - {1}", c, d)
                .AppendLine()
                .AppendFormat("/// {0} to {1}.", c, d)
                .AppendLine()
                .AppendLine("/// </summary>")
                .AppendLine("[IsInstantiable(true)]")
                .AppendLine("[DefaultPaneType(typeof(PriceChartPaneType))]")
                .AppendLine("[HelpLink(\"http://www.trading-platform.example/\")]")
                .AppendFormat("public class {0}{1} : UserIndicator", c, d)
                .AppendLine()
                .AppendLine("{");

            // Closes the indicator class with an empty body.
            a
                .AppendLine()
                .AppendLine("}");
        }

        /// <summary>
        /// Appendes input constants.
        /// </summary>
        /// <param name="a">A string builder to append.</param>
        /// <param name="b">A collection of input parameters.</param>
        private static void AppendInputConstants(StringBuilder a, IEnumerable<InputParameter> b)
        {
            // Only constant inputs become "public const" declarations; the others are emitted as
            // fields and properties.
            var c = b.Where(x => x.IsConstant);
            // First-item flag: a blank line goes between declarations but never before the first
            // one.
            var d = true;

            foreach (InputParameter input in c)
            {
                if (!d)
                    a.AppendLine();
                else
                    d = false;

                a
                    .AppendFormat("/// <summary>")
                    .AppendLine();

                // The description line is omitted when empty; multi-line text is re-prefixed so
                // every line stays inside the doc comment.
                if (!string.IsNullOrEmpty(input.Description))
                    a
                        .AppendFormat("/// {0}", FormatInputDescription(input.Description))
                        .AppendLine();

                a
                    .AppendFormat("/// {0}", FormatInputName(input.Name))
                    .AppendLine()
                    .AppendLine("/// </summary>")
                    .AppendFormat("public const {0} {1}{2};", GetInputTypeName(input.Type), input.Name, FormatInputValue(input.Type, input.Value))
                    .AppendLine();
            }
        }

        /// <summary>
        /// Appends input names.
        /// </summary>
        /// <param name="a">A string builder to append.</param>
        /// <param name="b">A list of input parameters.</param>
        private static void AppendInputFields(StringBuilder a, List<InputParameter> b)
        {
            // Non-constant inputs become private backing fields (the input's name after an underscore), each with
            // its default value when one is given.
            var c = b.Where(x => !x.IsConstant);
            var d = true;

            foreach (InputParameter input in c)
            {
                if (!d) a.AppendLine();
                else d = false;

                a
                    .AppendFormat("\tprivate {0} _{1}{2};", GetInputTypeName(input.Type), input.Name, FormatInputValue(input.Type, input.Value))
                    .AppendLine();
            }

            // Tests the whole builder, so any earlier content in it, not only fields, causes the
            // blank line before the region end.
            if (a.Length > 0) a.AppendLine();
            // Closes a region opened earlier by the caller.
            a.AppendLine("\t#endregion");
        }

        /// <summary>
        /// Appends input values.
        /// </summary>
        /// <param name="a">A string builder to append.</param>
        /// <param name="b">A list of input parameters.</param>
        private static void AppendInputProperties(StringBuilder a, List<InputParameter> b)
        {
            // Each non-constant input gets a public property over the private field with the same
            // name.
            var c = b.Where(x => !x.IsConstant);
            var d = true;

            foreach (InputParameter input in c)
            {
                if (!d) a.AppendLine();
                else d = false;

                a
                    .AppendFormat("\tpublic {0} {1}", GetInputTypeName(input.Type), input.Name)
                    .AppendLine()
                    .AppendLine("\t{")
                    .AppendLine("\t\tget")
                    .AppendLine("\t\t{");

                // The description goes into the getter as a single "//" line.
                if (!string.IsNullOrEmpty(input.Description))
                    a
                        .AppendFormat("\t\t\t// {0}", input.Description)
                        .AppendLine();

                a
                    .AppendFormat("\t\t\treturn _{0};", input.Name)
                    .AppendLine()
                    .AppendLine("\t\t}")
                    .AppendLine()
                    .AppendLine("\t\tset")
                    .AppendLine("\t\t{")
                    .AppendFormat("\t\t\t_{0} = value;", input.Name)
                    .AppendLine()
                    .AppendLine("\t\t}")
                    .AppendLine("\t}")
                    .AppendLine();
            }
        }

        /// <summary>
        /// Appends the start of the constants region.
        /// </summary>
        /// <param name="a">A string builder to append.</param>
        private static void AppendConstantsRegion(StringBuilder a)
        {
            // Opens the constants region; a matching "#endregion" must be appended later by the
            // caller.
            a.AppendLine();
            a.AppendLine("\t#region Constants");
            a.AppendLine();
        }

        /// <summary>
        /// Return a string value that represents in normal view specifyed input name.
        /// </summary>
        /// <param name="a">An input value.</param>
        /// <returns>A string value that represents in normal view specifyed input name.</returns>
        private static string FormatInputName(string a)
        {
            // Turns underscores into spaces for display, e.g. "Stop_Loss" becomes "Stop Loss".
            return a.Replace("_", " ");
        }

        /// <summary>
        /// Return a string value that represents in normal view specifyed input description.
        /// </summary>
        /// <param name="a">An input value.</param>
        /// <returns>A string value that represents in normal view specifyed input description.</returns>
        private static string FormatInputDescription(string a)
        {
            // Every newline is followed by "/// ", so continuation lines remain part of the doc
            // comment.
            return a.Replace("\n", "\n/// ");
        }

        /// <summary>
        /// Returns a string value that represents a speacified input type.
        /// </summary>
        /// <param name="a">An input type.</param>
        /// <returns>A string value that represents a speacified input type.</returns>
        private static string GetInputTypeName(InputTypes a)
        {
            // Maps input kinds to C# type names; qualified names avoid depending on the generated
            // usings.
            switch (a)
            {
                case InputTypes.Integer:
                    return "int";
                case InputTypes.Double:
                    return "double";
                case InputTypes.Float:
                    return "float";
                case InputTypes.Decimal:
                    return "decimal";
                case InputTypes.DateTime:
                    return "System.DateTime";
                case InputTypes.Bool:
                    return "bool";
                case InputTypes.Color:
                    return "System.Drawing.Color";
            }
            // Any kind not listed above, including unknown values, is typed as string.
            return "string";
        }

        /// <summary>
        /// Returns a string value that represents a specifyed input value by it's type.
        /// </summary>
        /// <param name="a">An input type.</param>
        /// <param name="b">An input value.</param>
        /// <returns>A string value that represents a specifyed input value by it's type.</returns>
        private static string FormatInputValue(InputTypes a, string b)
        {
            // A null or empty value produces no initializer at all.
            if (string.IsNullOrEmpty(b))
                return string.Empty;

            // Literal suffixes keep the type exact: Double "1.5" gives " = 1.5D", Float "2" gives
            // " = 2F", Bool "True" gives " = true", and other kinds pass through as " = value".
            b = " = " + b;
            if (a == InputTypes.Double) return b + "D";
            if (a == InputTypes.Bool) return b.ToLower();
            if (a != InputTypes.Float) return b;

            return b + "F";
        }

        /// <summary>
        /// Return a string value that represents a specified drawing colors.
        /// </summary>
        /// <param name="a">A color value.</param>
        /// <returns>A string value that represents a specified drawing colors.</returns>
        private static string FormatColor(Color a)
        {
            // System colors are emitted as the named static property, e.g.
            // "System.Drawing.Color.Window".
            if (a.IsSystemColor)
                return "System.Drawing.Color." + a.Name;

            // A predefined named color is also emitted by name; every other color goes through
            // ColorCodeHelper's code form.
            if (ColorCodeHelper.IsPredefined(a) && a.IsNamedColor)
                return "System.Drawing.Color." + a.Name;

            return ColorCodeHelper.ToCode(a);
        }

        /// <summary>
        /// Converts a style option to a enum-machine stirng value.
        /// </summary>
        /// <param name="a">A style option.</param>
        /// <returns>An enum-machine value.</returns>
        private static string GetDrawStyleName(OutputSerieDrawStyle a)
        {
            // Every branch returns the enum member name, so the emitted text always matches the
            // member name exactly.
            switch (a)
            {
                case OutputSerieDrawStyle.Circles:
                    return a.ToString();
                case OutputSerieDrawStyle.Dot:
                    return a.ToString();
                case OutputSerieDrawStyle.Square:
                    return a.ToString();
                default:
                    return a.ToString();
            }
        }

        #endregion
    }
}
