using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Symbol input: the typed symbol is looked up in the core's instruments when the user presses
    /// Enter or leaves the box, and the instrument found is reported through InstrumentSelected.
    /// </summary>
    public class CtlInstrumentInput : UserControl
    {
        private readonly TextBox _textBox;
        private IInstrument _instrument;

        public CtlInstrumentInput()
        {
            _textBox = new TextBox { Dock = DockStyle.Fill };
            _textBox.KeyDown += this.TextBoxKeyDown;
            _textBox.Leave += (sender, e) => this.SelectTypedInstrument();
            this.Controls.Add(_textBox);
            this.Height = _textBox.PreferredHeight;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ICore Core { get; set; }

        /// <summary>
        /// The selected instrument; setting it shows its symbol.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IInstrument Instrument
        {
            get { return _instrument; }
            set
            {
                _instrument = value;
                _textBox.Text = value != null ? value.Symbol : string.Empty;
            }
        }

        /// <summary>
        /// The selected instrument, as editors that take any value read it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Value
        {
            get { return Instrument; }
            set { Instrument = value as IInstrument; }
        }

        /// <summary>
        /// The text in the box.
        /// </summary>
        [DefaultValue("")]
        public string Symbol
        {
            get { return _textBox.Text; }
            set { _textBox.Text = value ?? string.Empty; }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return _textBox.ReadOnly; }
            set { _textBox.ReadOnly = value; }
        }

        /// <summary>
        /// The part of the input that takes the focus first.
        /// </summary>
        [DefaultValue(InstrumentInputControl.InstrumentId)]
        public new InstrumentInputControl ActiveControl { get; set; }

        /// <summary>
        /// The kinds of instrument the input offers, and whether futures, strategies and the user's own
        /// selection may be entered.
        /// </summary>
        [DefaultValue(InstumentInputType.All)]
        public InstumentInputType InstrumentType { get; set; }

        public bool EnableFutureInput { get; set; }

        public bool EnableStrategyInput { get; set; }

        public bool AllowUserControlSelect { get; set; }

        /// <summary>
        /// Flat look: the box has no border.
        /// </summary>
        public bool IsFlat
        {
            get { return _textBox.BorderStyle == BorderStyle.None; }
            set { _textBox.BorderStyle = value ? BorderStyle.None : BorderStyle.Fixed3D; }
        }

        public bool ShowButton { get; set; }

        public bool ShowCommandButtons { get; set; }

        public event EventHandler<SInstrumentEventArgs> InstrumentSelected;

        private List<IInstrument> _offered;

        /// <summary>
        /// Shows <paramref name="instrument"/> as the selected one.
        /// </summary>
        public void SetInstrument(IInstrument instrument)
        {
            this.Instrument = instrument;
        }

        /// <summary>
        /// The instruments the input looks the typed symbol up in; null for all of the core's instruments.
        /// </summary>
        public void SetInstruments(IEnumerable<Instrument> instruments)
        {
            _offered = instruments?.Cast<IInstrument>().ToList();
        }

        /// <summary>
        /// An instrument whose trade data has been subscribed is offered too.
        /// </summary>
        public void AddDistribTradeSubscribed(object value)
        {
            var instrument = value as IInstrument;
            if (instrument != null && _offered != null && !_offered.Contains(instrument))
                _offered.Add(instrument);
        }

        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            this.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
                this.SelectTypedInstrument();
        }

        /// <summary>
        /// Looks the typed symbol up; an unknown symbol clears the instrument.
        /// </summary>
        private void SelectTypedInstrument()
        {
            var symbol = _textBox.Text.Trim();
            if (_instrument != null && string.Equals(_instrument.Symbol, symbol, StringComparison.OrdinalIgnoreCase))
                return;

            _instrument = symbol.Length == 0 ? null
                : _offered != null ? _offered.FirstOrDefault(i => string.Equals(i.Symbol, symbol, StringComparison.OrdinalIgnoreCase))
                : this.Core?.InstrumentManager == null
                ? null
                : this.Core.InstrumentManager
                    .GetInstruments(i => string.Equals(i.Symbol, symbol, StringComparison.OrdinalIgnoreCase))
                    .FirstOrDefault();

            if (_instrument != null)
                this.InstrumentSelected?.Invoke(this, new SInstrumentEventArgs(_instrument));
        }
    }
}
