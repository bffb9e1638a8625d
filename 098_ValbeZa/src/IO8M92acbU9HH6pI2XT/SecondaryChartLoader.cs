using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.MarketData;
using ValbeZa.Base;
using ValbeZa.UserControls;
using ValbeZa.UserControls.Chart;
using ChartUserControl = ValbeZa.UserControls.ChartUserControl;
using TradingLib = ValbeZa.Plugins.TradingLib;
using DRASALIA.Primitives;
using ValbeZa.ChartManager.Properties;
using System.Windows.Forms;
using DRASALIA.Tags;
using GuiLib = ValbeZa.UserControls.GuiLib;
using System.Xml.Serialization;

namespace IO8M92acbU9HH6pI2XT;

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

	public DRASALIA.SecondaryDataChart GetSecondaryChart()
	{
		return default;
	}

	public bool IsEnabled() => true;

	private void SetIsEnabled(bool value)
	{
	}

	public IBarStore GetBarStore()
	{
		return default;
	}

	private void SetBarStore(IBarStore store)
	{
	}

	public DatafeedHistoryRequest GetHistoryRequest()
	{
		return default;
	}

	public CandleTemplates GetCandleTemplates()
	{
		return default;
	}

	public bool IsLoaded() => true;

	public bool IsActive() => true;

	public void SetIsActive(bool value)
	{
	}

	/// <summary>
	/// The history request and candle templates come from the caller, so the loader depends on
	/// their state at construction time.
	/// </summary>
	public SecondaryChartLoader(ValbeZa.ChartManager.CtlChart chart, DatafeedHistoryRequest historyRequest, CandleTemplates templates)
	{
	}

	public void ResetState()
	{
	}

	public void AttachBarStore(IBarStore store)
	{
	}

	public void Refresh()
	{
	}

	private void UpdateSeries()
	{
	}

	private void ClearSeries()
	{
	}

	public void StartLoading()
	{
	}

	public void StopLoading()
	{
	}

	public void SetChartImage(int index, Bitmap image)
	{
	}

	private void ApplyAppearance()
	{
	}

	private void ApplyCandleTemplates(CandleTemplates templates)
	{
	}

	public void SetCandleTemplates(CandleTemplates templates)
	{
	}

	private void OnHistoryLoaded(IDatafeedHistory history, int requestId, DatafeedHistoryRequest request, IList<Bar> bars)
	{
	}

	private void OnBarsUpdated(IUpdatedBars updatedBars)
	{
	}

	private bool IsBarInRange(Bar bar)
	{
		return true;
	}

	private bool IsTimeInRange(DateTime time)
	{
		return true;
	}

	private double CalculateValue(double first, double second, double third)
	{
		return default;
	}
}
