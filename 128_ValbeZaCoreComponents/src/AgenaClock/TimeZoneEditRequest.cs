using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.AgenaClock
{
    /// <summary>
    /// Asks for a clock entry's offset (minutes) and display name.
    /// </summary>
    internal sealed class TimeZoneEditRequest : IParkedRequest<TimeZoneEditResult>
    {
        private readonly double _offset;
        private readonly ICore _core;

        public TimeZoneEditRequest(double offset, ICore core)
        {
            _offset = offset;
            _core = core;
        }

        public TimeZoneEditResult Answer()
        {
            using (var form = new Form { Text = Util.CleanResString("UI_Menu_Edit"), Width = 300, Height = 150, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                var offset = new NumericUpDown { Left = 10, Top = 10, Width = 120, Minimum = -24 * 60, Maximum = 24 * 60, DecimalPlaces = 2, Value = (decimal)_offset };
                var name = new TextBox { Left = 10, Top = 40, Width = 260 };
                var ok = new Button { Text = "OK", Left = 110, Top = 75, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Left = 195, Top = 75, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { offset, name, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog(_core.GuiManager?.MainWindow) != DialogResult.OK)
                    return null;
                return new TimeZoneEditResult(_offset, (double)offset.Value, name.Text);
            }
        }
    }

    internal sealed class TimeZoneEditResult
    {
        private readonly double _previousOffset;

        public TimeZoneEditResult(double previousOffset, double offset, string displayName)
        {
            _previousOffset = previousOffset;
            Offset = offset;
            DisplayName = displayName;
        }

        public double Offset { get; }

        public string DisplayName { get; }

        public bool IsOffsetChanged()
        {
            return Offset != _previousOffset;
        }
    }
}
