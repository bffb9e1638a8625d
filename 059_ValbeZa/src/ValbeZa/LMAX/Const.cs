using System.Globalization;

namespace ValbeZa.LMAX
{
    internal static class Const
    {
        /// <summary>The culture numbers are written in to the API log.</summary>
        public static readonly CultureInfo DefaultFormatDateValue = CultureInfo.InvariantCulture;
    }
}
