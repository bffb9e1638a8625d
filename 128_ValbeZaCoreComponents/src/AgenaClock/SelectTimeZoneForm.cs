using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.CoreComponents.AgenaClock
{
    /// <summary>
    /// Lists the system time zones; OK gives the entry the chosen zone's id and name and updates the settings.
    /// </summary>
    internal sealed class SelectTimeZoneForm : ISelectTimeZoneFormService
    {
        private readonly ICore _core;

        public SelectTimeZoneForm(ICore core)
        {
            _core = core;
        }

        public AlroniaTimeZone TimeZone { get; set; }

        public void Show()
        {
            using (var form = new Form { Text = Util.CleanResString("UI_Caption_TimeZones"), Width = 420, Height = 130, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent })
            {
                var zones = new ComboBox { Left = 10, Top = 10, Width = 380, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "DisplayName" };
                zones.Items.AddRange(System.TimeZoneInfo.GetSystemTimeZones().Cast<object>().ToArray());
                zones.SelectedItem = zones.Items.Cast<System.TimeZoneInfo>().FirstOrDefault(z => z.Id == TimeZone?.Id);
                var ok = new Button { Text = "OK", Left = 230, Top = 50, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Left = 315, Top = 50, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { zones, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                var zone = zones.SelectedItem as System.TimeZoneInfo;
                if (form.ShowDialog() != DialogResult.OK || TimeZone == null || (zone = zones.SelectedItem as System.TimeZoneInfo) == null)
                    return;
                TimeZone.Id = zone.Id;
                TimeZone.DisplayName = zone.DisplayName;
                TimeZone.Offset = zone.BaseUtcOffset;
                _core.Settings.PluginProperties.AgenaTimeZone.Update();
            }
        }
    }
}
