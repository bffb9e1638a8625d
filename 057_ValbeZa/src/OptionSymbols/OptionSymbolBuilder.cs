using System;
using System.Globalization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace OptionSymbols
{
    internal sealed class OptionSymbolBuilder
    {
        private Func< IInstrument, bool, string > symbolFormatter;

        public Func< IInstrument, bool, string > GetSymbolFormatter() =>
                symbolFormatter;

        public void SetSymbolFormatter( Func< IInstrument, bool, string > a ) =>
                symbolFormatter = a;

        /// <summary>
        /// Only Option and FutureOption are resolved; every other type gets null, and future
        /// options currently resolve to null as well.
        /// </summary>
        public OptionUnderlying ResolveUnderlying( string a, InstrumentType b ) =>
                b == InstrumentType.Option
		                ? this.ResolveOptionUnderlying( a )
		                : ( b == InstrumentType.FutureOption ? this.ResolveFutureOptionUnderlying( a ) : null );

        private OptionUnderlying ResolveOptionUnderlying( string a )
        {
	        // Drops the last seven characters, so the input must be at least seven long or Remove
	        // throws.
	        OptionUnderlying optionUnderlying = OptionUnderlying.Create(
	            a.Remove( a.Length - 7 ) );
            return optionUnderlying;
        }

        private OptionUnderlying ResolveFutureOptionUnderlying( string a ) => null;

        /// <summary>
        /// Formats the strike with the invariant culture, so 12.5 always gives "12.5" and never
        /// "12,5".
        /// </summary>
        public string BuildSymbol( IInstrument a, double b ) =>
                b.ToString( CultureInfo.InvariantCulture );

        /// <summary>
        /// Root with spaces and underscores trimmed, then yyMMdd expiry, strike and month code. For
        /// root "SPY", a call expiring 2024-03-15 and strike 450 this gives "SPY240315450C".
        /// </summary>
        public string BuildOptionSymbol( IOptionParameter a, IInstrument b, double c ) =>
	            a.GetRootSymbolName( b ).Trim()
			                        .Trim( '_' ) +
	            a.Expiry.ToString( "yyMMdd" ) +
	            this.BuildSymbol( b, c ) +
	            GetMonthCode( a.Expiry.Month - 1, a.Type );

        private static char GetOptionTypeCode( OptionType a ) =>
                a == OptionType.Call ? 'C' : 'P';

        /// <summary>
        /// A to L mark calls and M to Z mark puts. Lower case is handled the same way, and anything
        /// else is Unknown.
        /// </summary>
        private static OptionType ParseOptionType( char a )
        {
            switch ( a )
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

                default: return ParseLowerOptionType( a );
            }
        }

        private static OptionType ParseLowerOptionType( char a )
        {
            switch ( a )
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

                default: return OptionType.Unknown;
            }
        }

        /// <summary>
        /// Returns -1 for a character that is not a letter. Puts give 12 to 25 and are not reduced
        /// to a month here.
        /// </summary>
        private static int GetMonthIndex( char a )
        {
            if ( char.IsUpper( a ) )
                return (int) a - 'A';

            return char.IsLower( a ) ? (int) a - 'a' : -1;
        }

        /// <summary>
        /// Month index 0 to 11, with wrap via modulo. Calls map to A to L and anything else to M to
        /// X. For example, March (index 2) gives C for a call and O for a put.
        /// </summary>
        private static char GetMonthCode( int a, OptionType b )
        {
            a = a % 12;
            if ( b == OptionType.Call )
                return (char) ('A' + a);

            return (char) ('M' + a);
        }
    }
}
