using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API.GUI.IndicatorWizard;
using ValbeZa.API.ScanningEscort;

namespace ValbeZa.API.GUI.ConditionWizard
{
    /// <summary>
    /// The step's parent state: the plots and inputs of what the condition is made from, and the name it starts with.
    /// </summary>
    public partial class GeneralControl
    {
        internal List<PlotsParam> ParentPlotParams { get; } = new List<PlotsParam>();

        internal Dictionary<string, InputParameter> ParentInputParams { get; } = new Dictionary<string, InputParameter>();

        internal string ConditionName
        {
            set { txtName.Text = value; }
        }
    }

    /// <summary>
    /// The plots a condition marks.
    /// </summary>
    internal enum Plots
    {
        Entry,
        Stop,
        Target
    }

    /// <summary>
    /// The condition wizard's plot rows: a plot gives one row per rule (New Bar, Valid Bars, Min. Duration) with its
    /// use box, plot name, name and style; a row gives back the plot with its lexems when the rule is used.
    /// </summary>
    internal static class PlotManager
    {
        private static readonly string[] Rules = { "New Bar", "Valid Bars", "Min. Duration" };

        public static List<DataGridViewRow> GetPlotsParamRows(PlotsParam p)
        {
            return Rules.Select(rule =>
            {
                var row = new DataGridViewRow { Tag = p };
                row.Cells.Add(new DataGridViewTextBoxCell { Value = rule });
                row.Cells.Add(new DataGridViewCheckBoxCell { Value = true });
                row.Cells.Add(new DataGridViewTextBoxCell { Value = p.PlotName });
                row.Cells.Add(new DataGridViewTextBoxCell { Value = p.Name });
                row.Cells.Add(new DataGridViewTextBoxCell { Value = p.Style });
                return row;
            }).ToList();
        }

        public static PlotsParam DataGridViewRowToPlotsParam(DataGridViewRow row, bool onBarClose)
        {
            var source = (PlotsParam)row.Tag;
            var used = row.Cells[1].Value as bool? ?? false;
            var lexems = used && source.ConditionCalculation != null ? source.ConditionCalculation.Lexems.Select(l => (ScanLexem)l.Clone()) : new ScanLexem[0];
            return new PlotsParam { Name = source.Name, PlotName = source.PlotName, Style = source.Style, Color = source.Color, ConditionCalculation = new ScanLexemCalculation(lexems) };
        }
    }

    /// <summary>
    /// An input as the property grid shows it.
    /// </summary>
    internal sealed class ParamGridItem : CustomTypeDescriptor
    {
        public ParamGridItem(InputParameter parameter) : base(TypeDescriptor.GetProvider(parameter).GetTypeDescriptor(parameter))
        {
        }
    }

    /// <summary>
    /// A plot as the property grid shows it.
    /// </summary>
    internal sealed class PlotGridItem : CustomTypeDescriptor
    {
        public PlotGridItem(PlotsParam plot) : base(TypeDescriptor.GetProvider(plot).GetTypeDescriptor(plot))
        {
        }
    }
}

namespace ValbeZa.API.GUI.IndicatorWizard
{
    partial class PlotsParam
    {
        /// <summary>
        /// The condition plot (a <see cref="ConditionWizard.Plots"/> name) the plot marks.
        /// </summary>
        [Browsable(false)]
        public string PlotName { get; set; }

        /// <summary>
        /// The condition's rule on the plot, as scan lexems.
        /// </summary>
        [Browsable(false)]
        public ScanLexemCalculation ConditionCalculation { get; set; }
    }

    partial class InputParameter
    {
        internal enum ParameterType
        {
            Bool = InputTypes.Bool,
            Double = InputTypes.Double,
            Int = InputTypes.Int,
            String = InputTypes.String
        }

        public InputParameter()
        {
        }

        /// <summary>
        /// An input by its shown name (its property is that name's letters and digits), its value and kind, its range
        /// and step.
        /// </summary>
        public InputParameter(string name, object value, ParameterType type, object defaultValue, object min, object max, object step, string description)
        {
            Name = new string(name.Where(char.IsLetterOrDigit).ToArray());
            InputType = (InputTypes)type;
            Default = System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            Min = System.Convert.ToString(min, System.Globalization.CultureInfo.InvariantCulture);
            Max = System.Convert.ToString(max, System.Globalization.CultureInfo.InvariantCulture);
            Step = System.Convert.ToString(step, System.Globalization.CultureInfo.InvariantCulture);
            Description = string.IsNullOrEmpty(description) ? name : description;
        }
    }
}
