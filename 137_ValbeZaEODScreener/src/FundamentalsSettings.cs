/*
 * Registers a "Fundamentals" pad with the chart manager, builds a pad control whenever a chart
 * asks for one, and keeps each pad in a list until that pad is disposed. Pads get their data
 * through GetFundamentalsAsync, which fetches a data row for the instrument's symbol from
 * EodRequestHelper, and CheckLicense decides whether the feature is available. Init must run
 * before Load, because Load reaches the chart manager through the Core that Init stores. The file
 * also holds a pro-only filter parameter set, response and row types for dividends and earnings,
 * and the workspace state types that the screener plugin serializes to XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.UserControls;
using ValbeZa.EODScreener.InternalEod.Columns;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.EODScreener.InternalEod.PluginStates;
using Newtonsoft.Json.Linq;

namespace ValbeZa.EODScreener
{
    public sealed class FundamentalsChartTradingPadProvider : PluginBaseImpl,
        IChartTradingPadProvider
    {
        internal static readonly string LogSource = "FundamentalsPad";
        /// <summary>
        /// The same Guid is this plugin's Id and the key Load uses to register the pad, so the two
        /// always match.
        /// </summary>
        internal static readonly Guid PluginId = new Guid("4533C106-221E-4EA3-AC73-D275A644AE0F");

        /// <summary>
        /// Holds each pad built by CreateTradingPad; each pad's own Disposed handler removes it
        /// again.
        /// </summary>
        private readonly List<ValbeZa.EODScreener.Fundamentals.CtlFundamentalsPad> _pads = new List<ValbeZa.EODScreener.Fundamentals.CtlFundamentalsPad>();
        private readonly List<Column> _registeredColumns = new List<Column>();



        #region Overrides of BasePlugin

        /// <summary>
        /// Returns the unique identifier for this plugin
        /// </summary>
        public override Guid Id { [MethodImpl(MethodImplOptions.NoInlining)] get {return PluginId;} }

        /// <summary>
        /// Returns a common name of this plugin
        /// </summary>
        public override string Name { [MethodImpl(MethodImplOptions.NoInlining)] get { return "Fundamentals"; } }

        /// <summary>
        /// Returns a description of this plugin
        /// </summary>
        public override string Description { [MethodImpl(MethodImplOptions.NoInlining)] get { return "Fundamentals pad beside a chart"; } }

        /// <summary>
        /// A set of features that will be checked by the core for compatibility
        /// </summary>
        /// <returns>A set of features or NULL</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Plugins.Features.IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        /// <summary>
        /// Initializes this plugin during the application start.
        /// </summary>
        /// <param name="core">Interface to the core</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Init(ICore core)
        {
            // base.Init runs first so that Core is set. The static PluginEntryPoint.Core is
            // assigned only if nothing has set it yet, so the first core to arrive stays in place.
            base.Init(core);
            if (PluginEntryPoint.Core == null)
                PluginEntryPoint.Core = core;
        }

        /// <summary>
        /// Offers the pad beside every chart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Load()
        {
            // The null-conditional calls turn Load into a no-op when Core or its ChartManager is
            // null, and then no pad is offered.
            Core?.ChartManager?.RegisterTradingPad(new ChartTradingPadRegistrationParameters(this, PluginId, "Fundamentals"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override BaseWorkspaceItemState SavePluginWorkspaceState(IDictionary<IWorkspaceItem, WorkspaceItemState> guiStates)
        {
            // No plugin-level state is stored here. Per-pad state reaches each pad through the
            // state argument of CreateTradingPad.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RestorePluginState(BaseWorkspaceItemState state, IDictionary<int, IWorkspaceItem> states)
        {
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IChartTradingPad CreateTradingPad(Guid subId, IChart chart, BaseWorkspaceItemState state)
        {
            // The "as" cast gives the pad null when no state was saved or when the state is of
            // another type.
            var pad = new ValbeZa.EODScreener.Fundamentals.CtlFundamentalsPad(this, state as ValbeZa.EODScreener.Fundamentals.FundamentalsPadWorkspaceItemState);
            _pads.Add(pad);
            // The lambda captures this particular pad, so each Disposed handler removes only its
            // own entry, and disposed pads do not stay in the list.
            pad.Disposed += (s, e) => _pads.Remove(pad);
            return pad;
        }

        /// <summary>
        /// The pad needs a licence activated online that gives the fundamentals feature.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CheckLicense()
        {
            // The && chain stops at a null LicenseValidator before reading
            // IsLicenseOnlineActivated. The fundamentals feature flag is checked only after online
            // activation passes, and all three conditions must hold.
            return Core?.LicenseValidator != null && Core.LicenseValidator.IsLicenseOnlineActivated
                && ValbeZaLicenseManager.Instance.CheckFeature(Features.Screener.FeatureFundamentals);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetVisibleColumns(IEnumerable<Column> columns)
        {
        }

        /// <summary>
        /// Returns null without any request when the instrument's symbol contains "OMXS", so
        /// callers must treat null as "no data". The columns argument does not narrow the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal async Task<IDictionary<string, object>> GetFundamentalsAsync(IInstrument instrument, IEnumerable<string> columns, CancellationToken cancellationToken)
        {
            // Check OMX symbol support
            if(instrument.Symbol.Contains("OMXS"))
                return null;

            // The cancellation token is passed on to the request. Contains is case-sensitive, so a
            // symbol with a lowercase "omxs" still reaches this request.
            return await EodRequestHelper.GetDataRow(instrument.Symbol, cancellationToken);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnColumnsChanged(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateAttachedScreeners()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PostUpdateAttachedScreeners()
        {
        }
    }

    internal sealed class SingleParameterParamsSet : FilterParametersSet
    {
        private readonly FilterParameterGeneral _param;

        /// <summary>
        /// Returning true marks this parameter set as a pro-only filter set.
        /// </summary>
        public override bool IsPro { [MethodImpl(MethodImplOptions.NoInlining)] get { return true; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleParameterParamsSet()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SingleParameterParamsSet(string name, DisplayType type, JObject filter)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IEnumerable<ValbeZa.Internal.Eod.Parameters.FilterParameter> GetAllParameters()
        {
            return null;
        }
    }

    /// <summary>
    /// Adds nothing of its own and only closes the generic base type over Dividends rows.
    /// </summary>
    public class ParseDividendsResponse : ParseHtmlBaseResponse<Dividends> { }

    /// <summary>
    /// Represents Dividends of a symbol:
    ///  * Symbol and
    ///  * DividendsDate
    /// </summary>
    public class Dividends
    {
        public string Symbol { get; set; }
        public DateTimeOffset DividendsDate { get; set; }
    }

    /// <summary>
    /// Same pattern as ParseDividendsResponse, closed over YahooEarnings rows.
    /// </summary>
    public class ParseEarningsResponse : ParseHtmlBaseResponse<YahooEarnings> { }

    /// <summary>
    /// Represents Earnings loaded from Yahoo:
    ///  * Symbol and
    ///  * EarningsDate
    /// </summary>
    public class YahooEarnings
    {
        public string Symbol { get; set; }
        public DateTimeOffset EarningsDate { get; set; }
    }

    public class ScreenerPluginWorkspaceItemState : BaseWorkspaceItemState
    {
        /// <summary>
        /// Maps an int key for each screener to the int keys of its instrument holders. The
        /// initializer makes it start empty rather than null, although the setter can still replace
        /// it with any value.
        /// </summary>
        private Dictionary<int, List<int>> m_Screeners2InstrumentHolders = new Dictionary<int, List<int>>();

        /// <summary>
        /// Returns the screener plugin's Guid, not the pad provider's, so this state belongs to
        /// ScreenerManager.
        /// </summary>
        public override Guid PluginId { [MethodImpl(MethodImplOptions.NoInlining)] get { return ScreenerManager.PluginId; } }

        /// <summary>
        /// XmlSerializer writes a byte[] as a base64 element. This property is the XML-persisted
        /// member of the class, while the dictionary below is excluded.
        /// </summary>
        [XmlElement]
        public byte[] XmlDictionary { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] set; }

        /// <summary>
        /// XmlIgnore keeps XmlSerializer away from this Dictionary, which XmlSerializer cannot
        /// serialize anyway.
        /// </summary>
        [XmlIgnore]
        public Dictionary<int, List<int>> Screeners2InstrumentHolders { [MethodImpl(MethodImplOptions.NoInlining)] get { return m_Screeners2InstrumentHolders; } [MethodImpl(MethodImplOptions.NoInlining)] set { m_Screeners2InstrumentHolders = value; } }
    }

    /// <summary>
    /// XmlType keeps the older type name, so workspace XML that uses that name still deserializes
    /// into this subclass, which adds no members of its own.
    /// </summary>
    [Obsolete("Only for backward compatibility")]
    [XmlType("FinVizScreenerPluginWorkspaceItemState")]
    public sealed class FvScreenerPluginWorkspaceItemState : ScreenerPluginWorkspaceItemState
    {
    }
}
