/*
 * Turns a document named like "My Analysis (EURUSD) (H1).xanalysis" into shared data placed on
 * that instrument and time frame. The constructor is private, so CreateAdapter is the only way to
 * build one, and it returns null for a name that does not fit. Processing first runs the base
 * steps, then reads the document's analysis content and restores its drawings on the chart.
 */
using System;
using ValbeZa.ChartManager;
using ValbeZa.ChartManager.DrawingWorkspace;
using ValbeZa.ChartManager.ZendaRia.SharedContentModels;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace SharedData.Adapters
{
    internal class SharedDataAdapter : SharedData.Base.SharedInstrumentDataBase
    {
        /// <summary>
        /// Greedy groups: "A Analysis (x) (y) (z).xanalysis" gives i = "x) (y" and t = "z". The
        /// prefix allows only word characters and whitespace.
        /// </summary>
        private static readonly Regex AnalysisFileNamePattern = new Regex("^[\\w\\s]*Analysis \\((?<i>.+)\\) \\((?<t>.+)\\)\\.xanalysis$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        private SharedDataAdapter(ISharedDataProvider provider, ISharingSource sharingSource, IZendaRiaDocument document)
            : base(provider, sharingSource, document)
        {
        }

        public override int RevisionVersion{get => 1;}

        /// <summary>
        /// Draws the shared analysis's drawings on the chart, after its colours are read.
        /// </summary>
        public override async Task ProcessSharedDataAsync(IChart chart)
        {
            await base.ProcessSharedDataAsync(chart).ConfigureAwait(false);
            // Nothing is caught here, so a failed read ends the task with that exception.
            var content = await GetContent<AnalysisSharedContent>(ResolveCore()).ConfigureAwait(false);
            // Any chart that is not a CtlChart throws InvalidCastException.
            var ctlChart = (CtlChart)chart;
            var drawings = new NewChartDrawingsForInstrumentWorkspaceItem { List = content.Drawings };
            // After ConfigureAwait(false) the code may run on a thread-pool thread, so the restore
            // goes through the chart's Invoke.
            ctlChart.Invoke((Action)(() => ctlChart.RestoreDrawings(drawings, null)));
        }

        public override string ToString(){return $"{Document.Name} ({Instrument?.Symbol}, {TimeFrame?.Name})";}

        /// <summary>
        /// The adapter of a document named as a shared analysis, on the instrument and time frame its name gives;
        /// null for any other document.
        /// </summary>
        internal static SharedDataAdapter CreateAdapter
        (ICore core,ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaDocument document)
        {
            // A null name is matched as empty, fails, and yields null.
            var match = AnalysisFileNamePattern.Match(document.Name ?? string.Empty);
            if (!match.Success)
                return null;
            var adapter = new SharedDataAdapter(provider, sharingSource, document);
            adapter.Refresh(core.InstrumentManager.GetInstrument(match.Groups["i"].Value));
            adapter.TimeFrame = core.TimeFrameFactory.Parse(match.Groups["t"].Value);
            return adapter;
        }
    }
}
