/*
 * Keeps a set of price columns formatted with enough fixed decimals for the most precise
 * instrument seen so far. Init resets the count to two and reapplies it. ProcessNewRow maps each
 * added row to an Instrument; if that instrument's Digits exceed the current count, the count
 * grows and every column's default format is rewritten. The count only rises between Init calls,
 * so rows with fewer digits are shown padded to the widest precision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.Plugins;

namespace ValbeZa.TradingGui
{
    /// <summary>
    /// Provides <see cref="Instrument.Digits"/> based price formatting for dgv columns.
    /// </summary>
    internal sealed class DgvColumnsPriceDecimalsHandler
    {
        #region fields

        private const int DefaultMaxPriceDecimals = 2;

        private readonly Func<DataGridViewRow, Instrument> _instrumentFromRow;
        private readonly DataGridViewColumn[] _columns;
        private int _maxPriceDecimals = DefaultMaxPriceDecimals;

        #endregion

        #region .ctors

        public DgvColumnsPriceDecimalsHandler(IEnumerable<DataGridViewColumn> columns, Func<DataGridViewRow, Instrument> instrumentFromRow)
        {
            // Copied to an array, so later changes to the passed sequence don't change which
            // columns get formatted.
            _columns = columns.ToArray();
            _instrumentFromRow = instrumentFromRow;
        }

        #endregion

        #region methods

        public void Init()
        {
            _maxPriceDecimals = DefaultMaxPriceDecimals;
            UpdatePriceDecimals();
        }

        public void ProcessNewRow(DataGridViewRow row)
        {
            UpdatePriceDecimals(_instrumentFromRow(row));
        }

        #endregion

        void UpdatePriceDecimals(Instrument instrument)
        {
            if (instrument == null)
                return;

            int digits = instrument.Digits;
            // Equal or lower precision changes nothing: with a maximum of 2, Digits 1 or 2 leave
            // it alone, while Digits 5 raises it to 5.
            if (digits <= _maxPriceDecimals)
                return;

            _maxPriceDecimals = digits;
            UpdatePriceDecimals();
        }

        void UpdatePriceDecimals()
        {
            // Builds a standard fixed-point format string; for example, a maximum of 5 gives "F5".
            string format = 'F' + _maxPriceDecimals.ToString();
            foreach (var col in _columns)
            {
                col.DefaultCellStyle.Format = format;
            }
        }

    }
}
