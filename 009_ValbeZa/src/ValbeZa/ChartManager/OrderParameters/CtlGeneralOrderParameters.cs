using System;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.OrderParameters
{
    /// <summary>
    /// The order's quantity and instrument; for an option also its underlying, type, strike and
    /// expiry, which a regular instrument hides.
    /// </summary>
    public class CtlGeneralOrderParameters : UserControl
    {
        private readonly NumericUpDown _nudQuantity = new NumericUpDown { Left = 100, Top = 4, Width = 90, Maximum = int.MaxValue };
        private readonly Label _lblInstrument = new Label { Left = 8, Top = 32, Width = 270 };
        private readonly Panel _option = new Panel { Left = 0, Top = 56, Width = 280, Height = 56 };

        public CtlGeneralOrderParameters()
        {
            Height = 112;
            Width = 280;
            Controls.AddRange(new Control[] { new Label { Text = "Quantity", Left = 8, Top = 6, Width = 90 }, _nudQuantity, _lblInstrument, _option });
        }

        public int Quantity
        {
            get { return (int)_nudQuantity.Value; }
            set { _nudQuantity.Value = Math.Max(_nudQuantity.Minimum, value); }
        }

        public int MinQuantity
        {
            get { return (int)_nudQuantity.Minimum; }
            set { _nudQuantity.Minimum = value; }
        }

        /// <summary>
        /// A number of contracts put in the quantity box; 0 puts back the least quantity.
        /// </summary>
        public int CustomNumOfContracts
        {
            get { return Quantity; }
            set { Quantity = value > 0 ? value : MinQuantity; }
        }

        public string OptionUnderlying { get; set; }

        public OptionType OptionType { get; set; }

        public double OptionStrike { get; set; }

        public DateTime OptionsExpiry { get; set; }

        /// <summary>
        /// The instrument the order goes to.
        /// </summary>
        public Instrument CurrentInstrument { get; private set; }

        public void SetInstrument(IInstrument masterInstrument, Instrument instrument)
        {
            CurrentInstrument = instrument;
            OptionUnderlying = masterInstrument?.Symbol ?? string.Empty;
            _lblInstrument.Text = instrument?.Symbol;
            _option.Controls.Clear();
            if (instrument == null || !instrument.HasOptionInfo)
                return;
            OptionType = instrument.OptionInfo.OptionType;
            OptionStrike = instrument.OptionInfo.Strike;
            OptionsExpiry = instrument.OptionInfo.Expiry;
            _option.Controls.Add(new Label { Text = OptionUnderlying + " " + OptionType + " " + OptionStrike + " " + OptionsExpiry.ToShortDateString(), Left = 8, Top = 4, Width = 270 });
        }

        /// <summary>
        /// A regular instrument has no option fields.
        /// </summary>
        public void UpdateForRegularInstrument()
        {
            _option.Visible = false;
        }
    }
}
