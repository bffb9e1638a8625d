/*
 * Formats prices as fixed-point text whose decimal count follows the instrument's default company
 * info. The last pattern and its digit count are cached in two fields, and the pattern is rebuilt
 * when the company's digit count differs from the cached one.
 */
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Formatters
{
    public class InstrumentPriceFormatter : IPriceFormatter
    {
        private int _digits;
        private string _format;

        private readonly IInstrument _instrument;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InstrumentPriceFormatter(IInstrument instrument)
        {
            _instrument = instrument;
        }

        public IInstrument Instrument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _instrument; }
        }

        public string Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _format ?? (_format = GetFormat4Digits(_digits = 5)); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToFormattedString(double price)
        {
            var ci = _instrument.DefaultCompanyInfo;

            // Without company info, the cached pattern is used, or the 5-digit default if none is
            // cached.
            if (ci == null)
                return price.ToString(Format);

            var digits = ci.Digits;

            return price.ToString(_digits == digits ? Format : _format = GetFormat4Digits(_digits = digits));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetFormat4Digits(int digits)
        {
            return "F" + digits.Clamp(0, 15);
        }
    }
}
