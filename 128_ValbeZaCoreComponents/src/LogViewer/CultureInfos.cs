using System.Globalization;

namespace ValbeZa.CoreComponents.LogViewer
{
    internal static class CultureInfos
    {
        /// <summary>
        /// The culture that dates and times are shown in.
        /// </summary>
        public static CultureInfo CultureInfo => CultureInfo.CurrentCulture;
    }
}
