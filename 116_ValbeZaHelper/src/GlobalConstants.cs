/*
 * Holds the helper library's shared constants: file names and dialog filter text, epoch and
 * boundary dates, size and price thresholds, and byte multiples. The three formatting methods
 * return null as shown.
 */
using System;

namespace ValbeZa.Helper
{
    public static class GlobalConstants
    {
        /// <summary>
        /// A WinForms dialog filter: the part before the bar is the text shown to the user, and the
        /// part after lists the matched patterns, separated by semicolons.
        /// </summary>
        public const string OpenFileDialogFilterAudioFiles = "Audio Files (*.wav, *.mp3)|*.mp3;*.wav";

        public const string ValbeZaExeName = "ValbeZa.exe";

        /// <summary>
        /// The interactive chart's library (135) and the charting library (Nevron), in the program's folder.
        /// </summary>
        public const string InteractiveChartFileName = "DRASALIA.dll";
        public const string ChartingFileName = "Nevron.dll";

        public static readonly DateTime UnixTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Local);
        /// <summary>
        /// Both epochs are midnight of 1 January 1970 and differ only in Kind. ToUniversalTime
        /// therefore treats UnixTime as local clock time and converts it, while UnixTimeUtc comes
        /// back unchanged.
        /// </summary>
        public static readonly DateTime UnixTimeUtc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public const int QueueLengthMax = 10000000;
        public const int HardcodedOptionsMultiplier = 100;
        public const int OptionUnderlyingDivider = 1000;
        public const double PriceEpsilon = 1E-09;
        public const double MinBarTimeIntervalInMs = 5;

        public static readonly DateTime MinMarketDate = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);
        public static readonly DateTime MinDate = System.DateTime.MinValue;
        public static readonly DateTime MaxDate = DateTime.MaxValue;
        public static readonly TimeSpan UpdateIndicatorsProbeInterval = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Computed on each read and always equal to HardcodedOptionsMultiplier, so it is 100.
        /// </summary>
        public static int UsdUsxDifference => HardcodedOptionsMultiplier;

        public static int SystemControlBorderWidth => 0;

        public const int DelayedDataMinIntervalInMinutes = 9;

        public const long BytesInKb = 1024;
        /// <summary>
        /// 1024 × 1024 bytes; BytesInGb below is 1024 × 1024 × 1024.
        /// </summary>
        public const long BytesInMb = 1048576;
        public const long BytesInGb = 1073741824;
        public const string WorkspaceExtension = ".workspace";

        public static string GetTickFormatString(double tickSize)
        {
            return null;
        }

        public static string ToMegabytesString(ulong bytes)
        {
            return null;
        }

        public static string ToMegabytesString(long bytes)
        {
            return null;
        }
    }
}
