using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using ValbeZa.Helper;

namespace ValbeZa.RealtimeManager.ReplayData
{
    /// <summary>
    /// The texts and helpers the record manager window reads.
    /// </summary>
    internal static class Common
    {
        /// <summary>The workspace item of the replay, removed with its recording.</summary>
        public const string WsRealtimeManagerHistReplay = "RealtimeManager.HistReplay";

        public static string GetLangText(string text)
        {
            return text;
        }

        /// <summary>A numbered text of the panels (Localization).</summary>
        public static string GetLangText(int id)
        {
            return Localization.Get(id.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The plain text of an HTML comment, for a grid cell; the styling and the font size are those
        /// of the cell it is written to.
        /// </summary>
        public static string CleanHTML(string html, Styling styling, int fontSize)
        {
            var text = Regex.Replace(html ?? string.Empty, @"<br\s*/?>|</p>", " ", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
            return Regex.Replace(text, @"\s+", " ").Trim();
        }

        /// <summary>
        /// The recorded time range and its length, e.g. "05.03.2021 09:00 - 05.03.2021 10:30 (01:30:00)".
        /// </summary>
        public static string RetriveEstimationString(DateTime from, DateTime to)
        {
            if (to < from)
                return GetLangText("No data");
            return string.Format("{0:g} - {1:g} ({2:hh\\:mm\\:ss})", from, to, to - from);
        }

        /// <summary>
        /// A replay goes through the realtime manager, which must be running.
        /// </summary>
        public static bool RealtimePossible()
        {
            return ValbeZa.Plugins.Core.Instance?.RealtimeManager != null;
        }
    }

    internal enum StylingMode
    {
        Light,
        Dark
    }

    /// <summary>The look of the current skin.</summary>
    internal sealed class Skin
    {
        public static Skin CurrentSkin { get; } = new Skin();
    }

    /// <summary>A skin in one of its modes, for texts drawn in it.</summary>
    internal sealed class Styling
    {
        public Styling(Skin skin, StylingMode mode)
        {
            Skin = skin;
            Mode = mode;
        }

        public Skin Skin { get; }

        public StylingMode Mode { get; }
    }

    internal static class Constants
    {
        internal static class Tables
        {
            /// <summary>
            /// The disk file of a recording's database: its path in the replay data folder.
            /// </summary>
            public static string GetDasValuesDiskFileName(string dbName)
            {
                return Path.IsPathRooted(dbName) ? dbName : Path.Combine(ValbeZa.Plugins.Core.ReplayDataFolder, dbName);
            }
        }
    }
}
