using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// The commitments of traders reports loaded so far, shared by all COT users: the parsed reports by instrument,
    /// the date each instrument was loaded up to, and how many instruments are still loading.
    /// </summary>
    public static class COTData
    {
        public static readonly List<COTReport> Reports = new List<COTReport>();
        public static readonly Dictionary<string, DateTime> TimestampsCOT = new Dictionary<string, DateTime>();
        public static int S_COT_INSTRUMENTS_TO_LOAD;
        public static int LatestDate;

        public static string COTCacheKey(string vendorSymbol, DateTime date)
        {
            return vendorSymbol + "|" + date.ToString("yyyyMMdd");
        }
    }

    /// <summary>
    /// The rows of one report file that belong to one COT instrument.
    /// </summary>
    public class COTReport
    {
        public COTReport(CotInstrument cotInstrument, List<Contract> reportData)
        {
            CotInstrument = cotInstrument;
            COTReportData = reportData;
        }

        public CotInstrument CotInstrument { get; private set; }
        public List<Contract> COTReportData { get; private set; }
    }

    /// <summary>
    /// The COT markets by broker symbol: CFTC market code, exchange and name.
    /// </summary>
    public static class InstrumentList
    {
        public static readonly List<CotNewInstrument> AllCotInstruments = new List<CotNewInstrument>
        {
            new CotNewInstrument("EURO FX", "099741", "CME") { IBKRSymbol = "EUR" },
            new CotNewInstrument("JAPANESE YEN", "097741", "CME") { IBKRSymbol = "JPY" },
            new CotNewInstrument("BRITISH POUND STERLING", "096742", "CME") { IBKRSymbol = "GBP" },
            new CotNewInstrument("CANADIAN DOLLAR", "090741", "CME") { IBKRSymbol = "CAD" },
            new CotNewInstrument("SWISS FRANC", "092741", "CME") { IBKRSymbol = "CHF" },
            new CotNewInstrument("AUSTRALIAN DOLLAR", "232741", "CME") { IBKRSymbol = "AUD" },
            new CotNewInstrument("E-MINI S&P 500", "13874A", "CME") { IBKRSymbol = "ES" },
            new CotNewInstrument("GOLD", "088691", "CMX") { IBKRSymbol = "GC" },
            new CotNewInstrument("SILVER", "084691", "CMX") { IBKRSymbol = "SI" },
            new CotNewInstrument("CRUDE OIL, LIGHT SWEET", "067651", "NYME") { IBKRSymbol = "CL" }
        };
    }

    /// <summary>
    /// Where the platform keeps its settings; the COT report files lie in its BACKTESTING folder.
    /// </summary>
    public static class Connection
    {
        public static string ConfigFilePath { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValbeZa.config");
    }

    /// <summary>
    /// The window that shows the progress of loading the COT report files.
    /// </summary>
    public class frmCOTLoader : Form
    {
        public frmCOTLoader(string title, CtlProgress progress)
        {
            Text = title;
            Progress = progress;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new System.Drawing.Size(320, 80);
            progress.Dock = DockStyle.Fill;
            Controls.Add(progress);
        }

        public CtlProgress Progress { get; private set; }
    }

    /// <summary>
    /// No COT market matches the instrument's symbols.
    /// </summary>
    public class COTInstrumentDetectionFailedException : Exception
    {
        public static string ErrorCaption()
        {
            return "COT instrument detection failed";
        }
    }

    /// <summary>
    /// The COT report file of a year is not in the BACKTESTING folder.
    /// </summary>
    public class COTDataPreloadMissingException : Exception
    {
        public static string ErrorCaption()
        {
            return "COT data missing";
        }
    }

    public static class COTCoreExtensions
    {
        /// <summary>
        /// Shows a short message as a tray notification.
        /// </summary>
        public static void PopupMessage(this Plugins.ICore core, string caption, string text)
        {
            var notifications = core != null && core.GuiManager != null ? core.GuiManager.TrayNotificationsManager : null;
            if (notifications != null)
                notifications.ShowNotification(new Plugins.TrayNotification(caption, caption + ": " + text, TimeSpan.FromSeconds(5), null));
        }
    }
}

namespace ValbeZa.Core
{
    /// <summary>
    /// Runs an action on the thread of the program's windows: posted to it from other threads, at once on it.
    /// </summary>
    public class AaThreadHelper
    {
        public void RunSynchronized(Action action)
        {
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.IsHandleCreated && !f.IsDisposed);
            if (form != null && form.InvokeRequired)
                form.BeginInvoke(action);
            else
                action();
        }
    }
}
