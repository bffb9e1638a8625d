using System;
using System.IO;
using System.Text.RegularExpressions;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.HistoryManager
{
    /// <summary>
    /// Small helpers the history manager's code calls on strings, ids, instruments and requests.
    /// </summary>
    internal static class HistoryExtensions
    {
        public static string ReplaceIgnoreCase(this string text, string oldValue, string newValue)
        {
            return Regex.Replace(text, Regex.Escape(oldValue), newValue.Replace("$", "$$"), RegexOptions.IgnoreCase);
        }

        public static bool ContainsIgnoreCase(this string text, string value)
        {
            return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public static bool IsEmpty(this Guid id)
        {
            return id == Guid.Empty;
        }

        public static string ToDisplayString(this Enum value)
        {
            return value.ToString();
        }

        /// <summary>
        /// The database password, kept encrypted in a ".config" file beside the database; empty when
        /// there is none.
        /// </summary>
        public static string LoadEncryptedConfigFile(this string dbFile)
        {
            var configFile = Path.ChangeExtension(dbFile, ".config");
            return File.Exists(configFile)
                ? SecurityHelper.Decrypt(File.ReadAllText(configFile), Path.GetFileName(dbFile))
                : string.Empty;
        }

        public static bool IsSingleCharacterExchange(this IInstrument instrument)
        {
            return instrument.Exchange.ToString().Length == 1;
        }

        /// <summary>
        /// Bars that are not built on time (tick, volume, range, Renko…) keep their own database per
        /// bar size.
        /// </summary>
        public static bool IsStaticPeriodicity(this DatafeedHistoryRequest request)
        {
            return request.TimeFrame.IsNtb;
        }
    }
}
