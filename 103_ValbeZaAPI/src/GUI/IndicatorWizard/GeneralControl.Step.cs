using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.API.Properties;

namespace ValbeZa.API.GUI.IndicatorWizard
{
    /// <summary>
    /// The wizard step's grids, its status and whether it can go on (a name given).
    /// </summary>
    public partial class GeneralControl
    {
        /// <summary>
        /// The text of the step's state, shown as its title.
        /// </summary>
        public string Status { get; private set; }

        private void UpdateStatus(string text)
        {
            Status = text;
            if (ParentForm != null)
                ParentForm.Text = text;
        }

        /// <summary>
        /// Gives the grid its columns (the inputs: name, type, default, minimum, description; the plots: name, style,
        /// colour; the levels: name, colour, value) and lets the user edit rows.
        /// </summary>
        private void InitControl(AlroniaDataGridView grid, string kind)
        {
            var columns = kind == "Inputs" ? new[] { "Type", "Default", "Min", "Description" }
                : kind == "Plots" ? new[] { "Style", "Color" } : new[] { "Color", "Value" };
            grid.Columns[0].HeaderText = kind;
            // The name column fills what is left, but no less than the added columns' width (the grid scrolls).
            grid.Columns[0].MinimumWidth = 100;
            foreach (var column in columns)
                grid.Columns.Add(column, column);
            grid.ReadOnly = false;
        }

        /// <summary>
        /// The indicator's name, as the file the user named gives it.
        /// </summary>
        internal string IndicatorName
        {
            set { txtName.Text = value; }
        }

        /// <summary>
        /// OK and Cancel close the form that holds the step.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            btnOk.Click -= OnOk;
            btnOk.Click += OnOk;
            btnCancel.Click -= OnCancel;
            btnCancel.Click += OnCancel;
            UpdateJoinPath();
        }

        private void OnOk(object sender, EventArgs e)
        {
            if (ParentForm != null)
                ParentForm.DialogResult = DialogResult.OK;
        }

        private void OnCancel(object sender, EventArgs e)
        {
            if (ParentForm != null)
                ParentForm.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The step can be finished once the indicator has a name.
        /// </summary>
        private void UpdateJoinPath()
        {
            btnOk.Enabled = !string.IsNullOrWhiteSpace(txtName.Text);
        }
    }

    /// <summary>
    /// The values an input of a type starts from, and its least one.
    /// </summary>
    internal static class IndicatorParameter
    {
        public const string DefaultValueFalse = "False";
        public const string DefaultValueIntZero = "0";
        public const string DefaultValueDoubleZero = "0.0";
        public const string DefaultValueString = "";
        public const string MinValueFalse = "False";
        public const string MinValueInt = "0";
        public const string MinValueDouble = "0.0";
    }

    /// <summary>
    /// The name a script converted by the wizard gets.
    /// </summary>
    internal static class IndicatorWizardBase
    {
        public const string Script = "Script";
    }

    partial class InputParameter
    {
        /// <summary>
        /// An input is a property unless the strategy wizard's grid unticks it, which makes it a constant.
        /// </summary>
        public bool IsInput { get; set; } = true;

        public bool IsConstant => !IsInput;

        public string Max { get; set; }

        public string Step { get; set; }

        public InputTypes Type => InputType;

        /// <summary>
        /// The default as code: a string in quotes.
        /// </summary>
        public string Value => InputType == InputTypes.String ? "\"" + (Default ?? string.Empty).Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" : Default;
    }

    internal static class AppHelper
    {
        /// <summary>
        /// Whether the text is a value of the input type (any text is a string).
        /// </summary>
        public static bool IsSystemResponding(InputTypes type, string value)
        {
            switch (type)
            {
                case InputTypes.Bool:
                    bool b;
                    return bool.TryParse(value, out b);
                case InputTypes.Int:
                    int i;
                    return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out i);
                case InputTypes.Double:
                    double d;
                    return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                default:
                    return value != null;
            }
        }
    }

    internal static class MessageBoxes
    {
        public static void Information(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void Error(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// The wizard's texts: the resource of a key, else the key itself.
    /// </summary>
    internal static class Language
    {
        public static string T(string key)
        {
            return Resources.ResourceManager.GetString(key) ?? key;
        }
    }
}

namespace ValbeZa.API
{
    /// <summary>
    /// Colours as code: a known colour by its name, any other by its ARGB values.
    /// </summary>
    internal static class ColorCodeHelper
    {
        public static bool IsPredefined(Color color)
        {
            return Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor)
                .Any(known => !known.IsSystemColor && known.ToArgb() == color.ToArgb() && known.Name == color.Name);
        }

        public static string ToCode(Color color)
        {
            return string.Format("System.Drawing.Color.FromArgb({0}, {1}, {2}, {3})", color.A, color.R, color.G, color.B);
        }
    }
}

namespace ValbeZa.API.GUI
{
    /// <summary>
    /// The wizard steps' message box, and their debug lines into the core's log.
    /// </summary>
    internal static class Log
    {
        public static void Debug(string message)
        {
            ValbeZa.Plugins.Core.Instance?.Log?.Debug(message);
        }

        public static DialogResult MessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon);
        }
    }
}
