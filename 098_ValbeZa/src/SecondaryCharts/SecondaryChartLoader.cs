using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
using ValbeZa.Plugins;
#if UNRESOLVED_API
// Another generation's namespaces and controls, which stand nowhere.
using ValbeZa.Plugins.MarketData;
using ValbeZa.Base;
using ValbeZa.UserControls;
using ValbeZa.UserControls.Chart;
using ChartUserControl = ValbeZa.UserControls.ChartUserControl;
using TradingLib = ValbeZa.Plugins.TradingLib;
using DRASALIA.Primitives;
#endif
using System.Linq;
using System.Threading.Tasks;
using DRASALIA;
using ValbeZa.ChartManager.Properties;
using System.Windows.Forms;
using DRASALIA.Tags;
#if UNRESOLVED_API
using GuiLib = ValbeZa.UserControls.GuiLib;
#endif
using System.Xml.Serialization;

namespace SecondaryCharts;

/// <summary>
/// Loads one extra data series into a chart. The owning chart, the line appearance and the
/// secondary series are readonly, so each loader serves exactly one chart for its whole life.
/// </summary>
internal class SecondaryChartLoader
{
	/// <summary>
	/// Together with endIndex, holds the index range of the loaded series.
	/// </summary>
	private int startIndex;

	private int endIndex;

	private bool isLoaded;

	/// <summary>
	/// Fixed at construction. A loader can never be moved to another chart.
	/// </summary>
	private readonly ValbeZa.ChartManager.CtlChart chart;

	private CandleTemplates candleTemplates;

	private readonly TagTickAppearanceLineView lineView;

	private readonly DRASALIA.SecondaryDataChart secondaryChart;

	private bool isEnabled;

	/// <summary>
	/// Changed only through SetBarStore and AttachBarStore. Any subscription on the old store has
	/// to be handled when the store is replaced.
	/// </summary>
	private IBarStore barStore;

	/// <summary>
	/// The request of the series' bars: the other instrument in the chart's time frame.
	/// </summary>
	private readonly DatafeedHistoryRequest historyRequest;

	/// <summary>
	/// Set by StopLoading: bars still on their way are not taken.
	/// </summary>
	private bool isStopped;

	public DRASALIA.SecondaryDataChart GetSecondaryChart()
	{
		return secondaryChart;
	}

	public bool IsEnabled() => isEnabled;

	private void SetIsEnabled(bool value)
	{
		isEnabled = value;
	}

	public IBarStore GetBarStore()
	{
		return barStore;
	}

	private void SetBarStore(IBarStore store)
	{
		barStore = store;
	}

	public DatafeedHistoryRequest GetHistoryRequest()
	{
		return historyRequest;
	}

	public CandleTemplates GetCandleTemplates()
	{
		return candleTemplates;
	}

	public bool IsLoaded() => isLoaded;

	public bool IsActive() => isEnabled && isLoaded;

	public void SetIsActive(bool value)
	{
		SetIsEnabled(value);
		Refresh();
	}

	/// <summary>
	/// The history request and candle templates come from the caller, so the loader depends on
	/// their state at construction time.
	/// </summary>
	public SecondaryChartLoader(ValbeZa.ChartManager.CtlChart chart, DatafeedHistoryRequest historyRequest, CandleTemplates templates)
	{
		this.chart = chart;
		this.historyRequest = historyRequest;
		lineView = new TagTickAppearanceLineView(chart);
		secondaryChart = new DRASALIA.SecondaryDataChart(chart.MarketChart.MasterDataChart) { PriceCalculator = CalculateValue };
		isEnabled = true;
		SetCandleTemplates(templates);
	}

	public void ResetState()
	{
		isLoaded = false;
		startIndex = endIndex = 0;
		ClearSeries();
	}

	/// <summary>
	/// Takes the series' bars (from the history manager or an outside data source) and shows them.
	/// </summary>
	public void AttachBarStore(IBarStore store)
	{
		SetBarStore(store);
		isLoaded = store != null;
		Refresh();
	}

	/// <summary>
	/// Puts the bars against the chart's current bars, or clears the series while it is disabled or not loaded.
	/// </summary>
	public void Refresh()
	{
		if (IsActive())
			UpdateSeries();
		else
			ClearSeries();
		chart.MarketChart.Mark2Invalidate(true);
	}

	/// <summary>
	/// One bar per bar of the chart: the series' bar at its time, or an empty (NaN) one where the instrument has none.
	/// </summary>
	private void UpdateSeries()
	{
		ClearSeries();
		secondaryChart.Master = chart.MarketChart.MasterDataChart;
		secondaryChart.Period = secondaryChart.Master?.Period ?? 0;
		var bars = new Dictionary<DateTime, Bar>();
		foreach (var bar in barStore)
			if (IsBarInRange(bar))
				bars[bar.Timestamp] = bar;
		startIndex = -1;
		for (int i = 0; i < (secondaryChart.Master?.Count ?? 0); i++)
		{
			DateTime time = secondaryChart.Master.GetDate(i);
			Bar bar;
			if (!bars.TryGetValue(time, out bar))
			{
				secondaryChart.Add(new TickBar(time, double.NaN));
				continue;
			}
			secondaryChart.Add(new SecondaryTickBar((decimal)bar.Open, (decimal)bar.High, (decimal)bar.Low, (decimal)bar.Close, time)
			{
				Data = CalculateValue(bar.High, bar.Low, bar.Close)
			});
			if (startIndex < 0)
				startIndex = i;
			endIndex = i;
		}
		if (startIndex < 0)
			startIndex = 0;
	}

	private void ClearSeries()
	{
		secondaryChart.Clear();
	}

	/// <summary>
	/// Asks the history manager for the series' bars; they are shown when they come.
	/// </summary>
	public void StartLoading()
	{
		isStopped = false;
		IHistoryManager historyManager = chart.HistoryManager;
		if (historyManager == null || historyRequest == null)
			return;
		var request = historyRequest;
		historyManager.GetHistoryAsync(request).ContinueWith(t =>
		{
			if (t.Status != TaskStatus.RanToCompletion)
				return;
			Action loaded = () => OnHistoryLoaded(null, 0, request, t.Result);
			if (chart.IsHandleCreated)
				chart.BeginInvoke(loaded);
			else
				loaded();
		});
	}

	public void StopLoading()
	{
		isStopped = true;
	}

	public void SetChartImage(int index, Bitmap image)
	{
	}

	/// <summary>
	/// The series is drawn as a line (its renderer draws the bars' prices).
	/// </summary>
	private void ApplyAppearance()
	{
		if (secondaryChart.GetTag<TagTickAppearanceLineView>() == null)
			secondaryChart.AddTag(lineView);
	}

	/// <summary>
	/// The candles take the colours of the template of the request's bar period, when the templates hold one.
	/// </summary>
	private void ApplyCandleTemplates(CandleTemplates templates)
	{
		CandleTemplate template = templates?[historyRequest?.TimeFrame?.Periodicity.ToString()];
		if (template == null)
			return;
		var appearance = secondaryChart.GetTag<TagCandleAppearance>(true);
		appearance.CandleUp = new SolidBrush(template.UpTickColor);
		appearance.CandleDown = new SolidBrush(template.DownTickColor);
		appearance.LineUp = new Pen(template.UpCandleBorderColor);
		appearance.LineDown = new Pen(template.DownCandleBorderColor);
		appearance.MinWidth = template.CandleMinWidth;
	}

	public void SetCandleTemplates(CandleTemplates templates)
	{
		candleTemplates = templates;
		ApplyAppearance();
		ApplyCandleTemplates(templates);
	}

	private void OnHistoryLoaded(IDatafeedHistory history, int requestId, DatafeedHistoryRequest request, IList<Bar> bars)
	{
		if (isStopped || request != historyRequest)
			return;
		var store = bars as IBarStore;
		if (store == null && bars != null)
		{
			var copy = new BarStore(request.Instrument, request.TimeFrame);
			copy.AddRange(bars);
			store = copy;
		}
		AttachBarStore(store);
		chart.ShowSecondaryChart(this);
	}

	/// <summary>
	/// New bars of the series' instrument and time frame show at once.
	/// </summary>
	private void OnBarsUpdated(IUpdatedBars updatedBars)
	{
		if (barStore == null || updatedBars == null || updatedBars.Instrument != historyRequest?.Instrument)
			return;
		updatedBars.SynchronizeWithLocalStore(barStore);
		Refresh();
	}

	private bool IsBarInRange(Bar bar)
	{
		return bar != null && IsTimeInRange(bar.Timestamp);
	}

	/// <summary>
	/// Within the chart's bars, from its first to its last.
	/// </summary>
	private bool IsTimeInRange(DateTime time)
	{
		DataChart master = chart.MarketChart.MasterDataChart;
		return master != null && master.Count > 0 && time >= master.GetDate(0) && time <= master.GetDate(master.Count - 1);
	}

	/// <summary>
	/// The series' price of a bar from its high, low and close: the close, which the line compares with the chart's.
	/// </summary>
	private double CalculateValue(double first, double second, double third)
	{
		return third;
	}
}
