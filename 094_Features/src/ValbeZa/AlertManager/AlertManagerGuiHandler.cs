using System;
using System.Drawing;
using System.Windows.Forms;
using AlertSettingsUi;
using ValbeZa.Plugins;
using PanelIterationType = TimeAlertsWorkspace.IterationType;

namespace ValbeZa.AlertManager
{
    /// <summary>
    /// The alert manager's dialogs (IAlertManager.GuiHandler): a time alert in the alert settings control, a price alert
    /// in a small form; OK adds or edits the alert in the manager.
    /// </summary>
    internal sealed class AlertManagerGuiHandler : IAlertManagerGuiHandler
    {
        private readonly AlertManager _manager;

        public AlertManagerGuiHandler(AlertManager manager)
        {
            _manager = manager;
        }

        public void ShowAddTimeAlert(Control parent)
        {
            ShowAddTimeAlert(parent, DateTime.Now.AddHours(1), string.Empty);
        }

        public void ShowAddTimeAlert(Control parent, DateTime initalTm, string reason, TimeAlertChartOptionsParams options = null)
        {
            var settings = new AlertSettingsControl(_manager.Core, false);
            settings.SetAlertTime(initalTm);
            settings.SetMessage(reason);
            if (!ShowDialog(parent, settings))
                return;
            var parameters = GetParams(settings);
            parameters.ChartOptions = options;
            _manager.AddTimeAlert(parameters);
        }

        public bool ShowAddTimeAlert(TimeAlertParams parameters)
        {
            var settings = new AlertSettingsControl(_manager.Core, false);
            SetParams(settings, parameters);
            if (!ShowDialog(null, settings))
                return false;
            _manager.AddTimeAlert(GetParams(settings));
            return true;
        }

        public void ShowEditTimeAlert(Control parent, ITimeAlert timeAlert, bool isModal = true)
        {
            var settings = new AlertSettingsControl(_manager.Core, false);
            SetParams(settings, new TimeAlertParams
            {
                FirstOccuranceDate = timeAlert.OccurrenceDateTime, Reason = timeAlert.Reason, Iteration = timeAlert.Iteration,
                IterationType = timeAlert.IterationType, IsSoundEnabled = timeAlert.IsSoundEnabled, Sound = timeAlert.Sound,
                Is2ShowMessageBox = timeAlert.Is2ShowPopup, IsMobileNotification = timeAlert.IsMobileNotification,
                Parameter = timeAlert.Parameter, IsActive = timeAlert.IsActive
            });
            settings.SetChartOptions(timeAlert.ChartOptions);
            if (ShowDialog(parent, settings))
                _manager.EditTimeAlert(timeAlert, GetParams(settings));
        }

        private static void SetParams(AlertSettingsControl settings, TimeAlertParams parameters)
        {
            settings.SetEnabled(parameters.IsActive);
            settings.SetAlertTime(parameters.FirstOccuranceDate == default(DateTime) ? DateTime.Now : parameters.FirstOccuranceDate);
            settings.SetMessage(parameters.Reason);
            settings.SetIterationType(parameters.Iteration > 0 ? (PanelIterationType)Enum.Parse(typeof(PanelIterationType), parameters.IterationType.ToString()) : PanelIterationType.None);
            settings.SetRepeatCount(parameters.Iteration);
            settings.SetSoundPath(parameters.Sound);
            settings.SetPopupEnabled(parameters.Is2ShowMessageBox);
            settings.SetNotifications(parameters.Is2ShowMessageBox, parameters.IsMobileNotification, parameters.IsSoundEnabled);
            settings.Parameter = parameters.Parameter;
        }

        /// <summary>
        /// A repeating type repeats every repeat-count units; a "once next" type fires once, that period after the time.
        /// </summary>
        internal static TimeAlertParams GetParams(AlertSettingsControl settings)
        {
            var type = settings.GetIterationType();
            var time = settings.GetAlertTime();
            IterationType iterationType;
            var repeats = Enum.TryParse(type.ToString(), out iterationType);
            switch (type)
            {
                case PanelIterationType.OnceNextDay: time = time.AddDays(1); break;
                case PanelIterationType.OnceNextWeek: time = time.AddDays(7); break;
                case PanelIterationType.OnceNextMonth: time = time.AddMonths(1); break;
                case PanelIterationType.OnceNextSeason: time = time.AddMonths(3); break;
                case PanelIterationType.OnceNextHalYear: time = time.AddMonths(6); break;
                case PanelIterationType.OnceNextYear: time = time.AddYears(1); break;
            }

            return new TimeAlertParams
            {
                FirstOccuranceDate = time,
                Reason = settings.GetMessage(),
                Iteration = repeats ? settings.GetRepeatCount() : 0,
                IterationType = repeats ? iterationType : IterationType.Day,
                IsSoundEnabled = settings.IsSoundEnabled,
                Sound = settings.GetSoundPath(),
                Is2ShowMessageBox = settings.Is2ShowMessageBox || settings.IsPopupEnabled(),
                IsMobileNotification = settings.IsMobileNotification,
                Parameter = settings.Parameter,
                IsActive = settings.IsEnabled(),
                ChartOptions = settings.GetChartOptions() == null ? null : new TimeAlertChartOptionsParams(settings.GetChartOptions())
            };
        }

        public void ShowAddPriceAlert(Control parent)
        {
            var instrument = _manager.Core?.InstrumentManager?.SelectInstrument();
            if (instrument == null)
                return;
            var parameters = new PriceAlertParams { Instrument = instrument, TriggerOn = TriggerOnPriceType.Last, IsGlobal = true, IsActive = true, Is2ShowMessageBox = true };
            if (EditPriceParams(parent, parameters))
                _manager.AddPriceAlert(parameters);
        }

        public void ShowEditPriceAlert(Control parent, IPriceAlert priceAlert, bool isModal = true)
        {
            if (priceAlert == null)
                return;
            var parameters = new PriceAlertParams
            {
                Instrument = priceAlert.Instrument as Instrument, Price = priceAlert.Price, TriggerOn = priceAlert.TriggerOn,
                QuotesProcessMode = priceAlert.QuotesProcessMode, Reason = priceAlert.Reason, IsGlobal = priceAlert.IsGlobal,
                ChartId = priceAlert.ChartId, Parameter = priceAlert.Parameter, Sound = priceAlert.Sound,
                IsSoundEnabled = priceAlert.IsSoundEnabled, Is2SendEmail = priceAlert.Is2SendEMail, EmailAddress = priceAlert.EMailAddress,
                Is2ShowMessageBox = priceAlert.Is2ShowPopup, IsMobileNotification = priceAlert.IsMobileNotification,
                IsActive = true, DefLastPrice = priceAlert.LastPrice
            };
            if (EditPriceParams(parent, parameters))
                _manager.EditPriceAlert(priceAlert, parameters);
        }

        /// <summary>
        /// The price, what it is compared with, the message and the message box of a price alert.
        /// </summary>
        private static bool EditPriceParams(Control parent, PriceAlertParams parameters)
        {
            var price = new NumericUpDown { Location = new Point(90, 38), Width = 150, DecimalPlaces = 5, Maximum = decimal.MaxValue, Minimum = 0, Value = (decimal)Math.Max(0, parameters.Price) };
            var triggerOn = new ComboBox { Location = new Point(90, 68), Width = 150, DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };
            triggerOn.Format += (s, e) => e.Value = Enum.GetName(typeof(TriggerOnPriceType), e.ListItem);
            triggerOn.Items.AddRange(new object[] { TriggerOnPriceType.Last, TriggerOnPriceType.Bid, TriggerOnPriceType.Ask });
            triggerOn.SelectedItem = parameters.TriggerOn == TriggerOnPriceType.None ? TriggerOnPriceType.Last : parameters.TriggerOn;
            var message = new TextBox { Location = new Point(90, 98), Width = 250, Text = parameters.Reason };
            var messageBox = new CheckBox { Text = "Message box", Location = new Point(90, 128), AutoSize = true, Checked = parameters.Is2ShowMessageBox };
            var panel = new UserControl { Size = new Size(360, 200) };
            panel.Controls.AddRange(new Control[]
            {
                new Label { Text = "Instrument", Location = new Point(10, 12), AutoSize = true },
                new Label { Text = parameters.Instrument?.ToString(), Location = new Point(90, 12), AutoSize = true },
                new Label { Text = "Price", Location = new Point(10, 41), AutoSize = true }, price,
                new Label { Text = "Trigger on", Location = new Point(10, 71), AutoSize = true }, triggerOn,
                new Label { Text = "Message", Location = new Point(10, 101), AutoSize = true }, message, messageBox,
                new Button { Text = "OK", Location = new Point(180, 160), DialogResult = DialogResult.OK },
                new Button { Text = "Cancel", Location = new Point(265, 160), DialogResult = DialogResult.Cancel }
            });
            if (!ShowDialog(parent, panel, "Price Alert"))
                return false;
            parameters.Price = (double)price.Value;
            parameters.TriggerOn = (TriggerOnPriceType)triggerOn.SelectedItem;
            parameters.Reason = message.Text;
            parameters.Is2ShowMessageBox = messageBox.Checked;
            return true;
        }

        private static bool ShowDialog(Control parent, UserControl content, string caption = null)
        {
            using (var form = new Form { Text = caption ?? (content as AlertSettingsControl)?.GetCaption(), FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, StartPosition = FormStartPosition.CenterParent, ClientSize = content.Size })
            {
                content.Dock = DockStyle.Fill;
                form.Controls.Add(content);
                foreach (Control control in content.Controls)
                    if (control is IButtonControl && ((IButtonControl)control).DialogResult == DialogResult.OK)
                        form.AcceptButton = (IButtonControl)control;
                    else if (control is IButtonControl && ((IButtonControl)control).DialogResult == DialogResult.Cancel)
                        form.CancelButton = (IButtonControl)control;
                return form.ShowDialog(parent?.FindForm()) == DialogResult.OK;
            }
        }
    }
}
