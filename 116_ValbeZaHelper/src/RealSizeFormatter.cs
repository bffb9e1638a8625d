/*
 * Holds order-quantity display settings: a divider, a decimal digit count, and an enabled flag
 * that only this class can set. It formats numbers in the core's current culture.
 */
using ValbeZa.Plugins;
using System;
using System.Management;
using System.Windows.Forms;

namespace ValbeZa.Helper
{
    public class RealSizeFormatter : IRealSizeFormatter
    {
        private readonly ICore _core;
        private int _quantityDivider;
        private int _digits;
        private bool _isRealOrderSizeEnabled;

        public RealSizeFormatter(ICore core)
        {
            this._core = core;
        }

        public int QuantityDivider
        {
            get => _quantityDivider; set => _quantityDivider = value;
        }

        public int Digits
        {
            get => _digits; set => _digits = value;
        }

        public bool IsRealOrderSizeEnabled { get => _isRealOrderSizeEnabled; private set => _isRealOrderSizeEnabled = value; }

        public void SetUp(IAccount account, IInstrument instrument)
        {
        }
        
        /// <summary>
        /// Gives the smallest step for a number of decimals. For example, digits 2 gives 1 / 10^2 =
        /// 0.01.
        /// </summary>
        private double GetRoundedLot(int digits) => 1.0 / Math.Pow(10, digits);

        /// <summary>
        /// Builds a fixed-point format from Digits, for example "{0:F3}" for Digits 3. A null
        /// CurrentCulture becomes the empty name, which GetCultureInfo treats as the invariant
        /// culture.
        /// </summary>
        private string FormatQuantityInternal(double quantity) =>
            string.Format(System.Globalization.CultureInfo.GetCultureInfo(_core.Settings.CurrentCulture ?? string.Empty), "{0:F" + Digits + "}", quantity);

        /// <summary>
        /// Uses plain int formatting in the thread's culture, and neither Digits nor
        /// QuantityDivider applies here.
        /// </summary>
        public string GetFormattedBrokerOrderSize(int quantity)
        {
            return quantity.ToString();
        }
    }
}
