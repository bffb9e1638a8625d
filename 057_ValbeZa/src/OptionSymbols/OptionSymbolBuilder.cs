/*
 * Builds option symbols from a root name, an expiry and a strike, and maps letter codes to call or
 * put. For a zero-based expiry month m, a call's code is the letter m places after A (A to L) and
 * a put's is m places after M (M to X). ParseOptionType reads any letter back: A to L as a call
 * and M to Z as a put, in either case. ResolveUnderlying derives an underlying only for plain
 * options, by cutting the last seven characters from the symbol.
 */
using System;
using System.Globalization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace OptionSymbols
{
    internal sealed class OptionSymbolBuilder
    {
        /// <summary>
        /// Stored through its accessors; nothing else in this class uses it.
        /// </summary>
        private Func< IInstrument, bool, string > symbolFormatter;

        public Func< IInstrument, bool, string > GetSymbolFormatter() =>
                symbolFormatter;

        public void SetSymbolFormatter( Func< IInstrument, bool, string > formatter ) =>
                symbolFormatter = formatter;

        public OptionUnderlying ResolveUnderlying( string symbol, InstrumentType instrumentType ) =>
                instrumentType == InstrumentType.Option
		                ? this.ResolveOptionUnderlying( symbol )
		                : ( instrumentType == InstrumentType.FutureOption ? this.ResolveFutureOptionUnderlying( symbol ) : null );

        private OptionUnderlying ResolveOptionUnderlying( string symbol )
        {
	        // The symbol needs at least seven characters, since Remove throws
	        // ArgumentOutOfRangeException on a negative start index.
	        OptionUnderlying optionUnderlying = OptionUnderlying.Create(
	            symbol.Remove( symbol.Length - 7 ) );
            return optionUnderlying;
        }

        /// <summary>
        /// Future options always resolve to null, as does any other instrument type in
        /// ResolveUnderlying.
        /// </summary>
        private OptionUnderlying ResolveFutureOptionUnderlying( string symbol ) => null;

        /// <summary>
        /// Uses only the strike, formatted with the invariant culture so the decimal separator is
        /// always a period; 150.5 gives "150.5".
        /// </summary>
        public string BuildSymbol( IInstrument instrument, double strike ) =>
                strike.ToString( CultureInfo.InvariantCulture );

        /// <summary>
        /// Concatenates the root name with whitespace and underscores trimmed, the expiry as
        /// two-digit year, month and day, the strike, and one month code. A March call ends in 'C'
        /// (2 after A), and a March put ends in 'O' (2 after M).
        /// </summary>
        public string BuildOptionSymbol( IOptionParameter optionParameter, IInstrument instrument, double strike ) =>
	            optionParameter.GetRootSymbolName( instrument ).Trim()
			                        .Trim( '_' ) +
	            optionParameter.Expiry.ToString( "yyMMdd" ) +
	            this.BuildSymbol( instrument, strike ) +
	            GetMonthCode( optionParameter.Expiry.Month - 1, optionParameter.Type );

        private static char GetOptionTypeCode( OptionType optionType ) =>
                optionType == OptionType.Call ? 'C' : 'P';

        private static OptionType ParseOptionType( char code )
        {
            switch ( code )
            {
                case 'A':
                case 'B':
                case 'C':
                case 'D':
                case 'E':
                case 'F':
                case 'G':
                case 'H':
                case 'I':
                case 'J':
                case 'K':
                case 'L': return OptionType.Call;

                case 'M':
                case 'N':
                case 'O':
                case 'P':
                case 'Q':
                case 'R':
                case 'S':
                case 'T':
                case 'U':
                case 'V':
                case 'W':
                case 'X':
                case 'Y':
                case 'Z': return OptionType.Put;

                default: return ParseLowerOptionType( code );
            }
        }

        private static OptionType ParseLowerOptionType( char code )
        {
            switch ( code )
            {
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'e':
                case 'f':
                case 'g':
                case 'h':
                case 'i':
                case 'j':
                case 'k':
                case 'l': return OptionType.Call;

                case 'm':
                case 'n':
                case 'o':
                case 'p':
                case 'q':
                case 'r':
                case 's':
                case 't':
                case 'u':
                case 'v':
                case 'w':
                case 'x':
                case 'y':
                case 'z': return OptionType.Put;

                // Digits, punctuation and any other non-letter map to Unknown.
                default: return OptionType.Unknown;
            }
        }

        /// <summary>
        /// Returns the letter's offset from A or a in the alphabet (0 to 25), or -1 for any
        /// non-letter.
        /// </summary>
        private static int GetMonthIndex( char code )
        {
            if ( char.IsUpper( code ) )
                return (int) code - 'A';

            return char.IsLower( code ) ? (int) code - 'a' : -1;
        }

        private static char GetMonthCode( int monthIndex, OptionType optionType )
        {
            // Wraps indexes of 12 and above back into the range 0 to 11, so a call gets A to L and
            // a put gets M to X.
            monthIndex = monthIndex % 12;
            if ( optionType == OptionType.Call )
                return (char) ('A' + monthIndex);

            return (char) ('M' + monthIndex);
        }
    }
}
