/*
 * Maps the screener view kinds between the ScreenerDataType enum and the short codes that go into
 * the v parameter of the screener URLs. DataTypes holds one code per kind, and the two
 * ConvertDataType overloads translate each way. Both switches list the same fourteen pairs, so
 * converting an enum value to its code and back returns the input. An unknown enum value raises
 * ArgumentOutOfRangeException, and an unknown code raises a plain Exception naming the code. A new
 * kind needs a constant here and a case in both switches, or one direction will throw for it.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.EODScreener.FV.DataProcessing
{
    /// <summary>
    /// The reverse switch matches these codes as exact strings, so case, spaces and padding in
    /// incoming text all make a mismatch.
    /// </summary>
    internal static class DataTypes
    {
        public const string Overview = "111";
        public const string Valuation = "121";
        public const string Financial = "161";
        public const string Ownership = "131";
        public const string Performance = "141";
        public const string Technical = "171";
        public const string Charts = "211";
        public const string Tickers = "411";
        public const string Quotes = "511";
        public const string Basic = "311";
        public const string TA = "351";
        public const string News = "321";
        public const string Snapshot = "341";
        /// <summary>
        /// RequestBuilder refuses Custom through its enum overload, so this code reaches a URL only
        /// when a caller passes it as a string.
        /// </summary>
        public const string Custom = "151";
    }

    /// <summary>
    /// Holds only static methods; the two overloads differ by argument type only.
    /// </summary>
    internal sealed class DataTypesHelper
    {
        /// <summary>
        /// Any integer cast to ScreenerDataType that is not one of the fourteen named members falls
        /// to the default branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ConvertDataType(ScreenerDataType dataType)
        {
            string str;
            switch (dataType)
            {
                case ScreenerDataType.Overview:
                    str = DataTypes.Overview;
                    break;
                case ScreenerDataType.Valuation:
                    str = DataTypes.Valuation;
                    break;
                case ScreenerDataType.Financial:
                    str = DataTypes.Financial;
                    break;
                case ScreenerDataType.Ownership:
                    str = DataTypes.Ownership;
                    break;
                case ScreenerDataType.Performance:
                    str = DataTypes.Performance;
                    break;
                case ScreenerDataType.Technical:
                    str = DataTypes.Technical;
                    break;
                case ScreenerDataType.Charts:
                    str = DataTypes.Charts;
                    break;
                case ScreenerDataType.Tickers:
                    str = DataTypes.Tickers;
                    break;
                case ScreenerDataType.Quotes:
                    str = DataTypes.Quotes;
                    break;
                case ScreenerDataType.Basic:
                    str = DataTypes.Basic;
                    break;
                case ScreenerDataType.TA:
                    str = DataTypes.TA;
                    break;
                case ScreenerDataType.News:
                    str = DataTypes.News;
                    break;
                case ScreenerDataType.Snapshot:
                    str = DataTypes.Snapshot;
                    break;
                case ScreenerDataType.Custom:
                    str = DataTypes.Custom;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(dataType), dataType, null);
            }

            return str;
        }

        /// <summary>
        /// A null string matches no case and falls to the default branch, so the message then ends
        /// with nothing after the prefix.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ScreenerDataType ConvertDataType(string dataTypeStr)
        {
            switch (dataTypeStr)
            {
                case DataTypes.Overview:
                    return ScreenerDataType.Overview;
                case DataTypes.Valuation:
                    return ScreenerDataType.Valuation;
                case DataTypes.Financial:
                    return ScreenerDataType.Financial;
                case DataTypes.Ownership:
                    return ScreenerDataType.Ownership;
                case DataTypes.Performance:
                    return ScreenerDataType.Performance;
                case DataTypes.Technical:
                    return ScreenerDataType.Technical;
                case DataTypes.Charts:
                    return ScreenerDataType.Charts;
                case DataTypes.Tickers:
                    return ScreenerDataType.Tickers;
                case DataTypes.Quotes:
                    return ScreenerDataType.Quotes;
                case DataTypes.Basic:
                    return ScreenerDataType.Basic;
                case DataTypes.TA:
                    return ScreenerDataType.TA;
                case DataTypes.News:
                    return ScreenerDataType.News;
                case DataTypes.Snapshot:
                    return ScreenerDataType.Snapshot;
                case DataTypes.Custom:
                    return ScreenerDataType.Custom;
                default:
                    throw new Exception("Unknown abbr: " + dataTypeStr);
            }
        }
    }
}
