using System.Globalization;
using ValbeZa.Plugins;

namespace ValbeZa.HttpBasedDatafeed
{
    /// <summary>
    /// The running core and the parsing of the numbers an HTTP datafeed's answers hold: invariant
    /// culture; a value that doesn't parse gives NaN (double) or 0 (integers).
    /// </summary>
    internal static class Calc
    {
        public static ICore CurrentCore => CoreInstanse.Current;

        public static double ParseDoubleSafety(string str)
        {
            double value;
            return double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : double.NaN;
        }

        public static int ParseInt32Safety(string str)
        {
            int value;
            return int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        public static long ParseInt64Safety(string str)
        {
            long value;
            return long.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
