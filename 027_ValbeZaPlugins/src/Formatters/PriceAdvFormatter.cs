/*
 * Wraps another price formatter and can show zero prices as empty text. Both constructors turn
 * ZeroIsEmpty on. The wrapped formatter is either passed in directly or taken from an instrument's
 * PriceFormatter.
 */
using System;
using System.ComponentModel;

namespace ValbeZa.Plugins.Formatters
{
    // ReSharper disable LocalizableElement
    // ReSharper disable InconsistentNaming

    public class PriceAdvFormatter : IPriceFormatter
    {
        private IPriceFormatter fmt;
        private bool zeroIsEmpty;

        public IPriceFormatter DefaultFormatter
        {
            get
            {
                // A null formatter, whether from a constructor or the setter, is replaced by a
                // BasePriceFormatter on first read.
                if (fmt == null)
                    fmt = new BasePriceFormatter();
                return fmt;
            }
            set { fmt = value; }
        }

        public PriceAdvFormatter(IPriceFormatter defFormatter)
        {
            fmt = defFormatter;
            zeroIsEmpty = true;
        }

        [DefaultValue(true)]
        public bool ZeroIsEmpty
        {
            get { return zeroIsEmpty; }
            set { zeroIsEmpty = value; }
        }

        public PriceAdvFormatter(IInstrument instrument)
        {
            fmt = instrument.PriceFormatter;
            zeroIsEmpty = true;
        }

        public string ToFormattedString(double price)
        {
            // Only a value equal to 0 is blanked, and -0.0 counts as equal. Tiny non-zero values
            // still go to the wrapped formatter.
            if (zeroIsEmpty && price == 0)
                return String.Empty;
            return DefaultFormatter.ToFormattedString(price);
        }
    }
}
