/*
 * Base for chart groups that maps hot keys to chart actions and writes a set of history requests
 * back into a list-of-charts template. ProcessHotKey sends Ctrl+Add and Ctrl+Subtract to
 * ChartManager with the core's last focused chart, ignoring its chart argument, while Ctrl+Space
 * and F5 act on the given chart. UpdateTemplate picks the request with the largest time frame as
 * its out value. It copies the request matching the template's time frame into the template's
 * top-level fields, updates or creates per-frame entries, then reloads defaults and saves.
 */
#region Using declarations
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Base;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.UserInterface;
using Nevron.UI.WinForm.Docking;

#endregion


namespace ValbeZa.GuiManager.ChartGroups
{
    public class ChartGroupBase : CaptionUpdaterBaseImpl
    {
        protected ChartGroupBase()
        { }

		protected ChartGroupBase(ICore core) : base(core)
		{  }

		/// <summary>
		/// Keys are compared as whole flag combinations, so the same key with an extra modifier
		/// (e.g. Ctrl+Shift+Add) falls to default and returns false, leaving it for the caller.
		/// </summary>
		public bool ProcessHotKey(Keys keyData, IChart chart)
		{
			switch (keyData)
			{
				case (Keys.Add | Keys.Control):
					ChartManager.IncreaseChartsTimeFramesAsync(Core, Core.WorkspacesManager.LastFocusedChart);
					break;
				case (Keys.Subtract | Keys.Control):
					ChartManager.DecreaseChartsTimeFramesAsync(Core, Core.WorkspacesManager.LastFocusedChart);
					break;
				case (Keys.Space | Keys.Control):
					chart.on_chart_maximize_minimize();
					break;
				case (Keys.F5):
					chart.ReloadChartAsync();
					break;
				default:
					return false;
			}
			return true;
		}
		
		/// <summary>
		/// Returns the sequence as given; no request is changed here.
		/// </summary>
		private IEnumerable<DatafeedHistoryRequest> SetPersistenceOnRequest(IEnumerable<DatafeedHistoryRequest> requests)
		{
			// When no interval was set on ListOfCharts template - don't save it in HistoricalDataCache
			// And here we make sure that we don't save it to HistoricalDataCache
			return requests;
		}

		protected void UpdateTemplate(ListOfChartsTemplateItem chartTemplate, string barType, 
		                            IEnumerable<DatafeedHistoryRequest> initHistoryRequests, 
		                            out DatafeedHistoryRequest request)
		{
			// The out request is the one with the largest frame; when several share it, the first
			// in sequence order wins.
			TimeFrame initTimeFrame = initHistoryRequests.Select(r => r.Frame).ToList().Max();
			request = initHistoryRequests.Where(r => r.Frame == initTimeFrame).FirstOrDefault();

			// Falls back to the first request when none compares equal to the maximum frame.
			if (request == null)
				request = initHistoryRequests.FirstOrDefault();

			HistoryRequestParams templateParams = null;
			HistoryRequestParams initParams = null;
			
			try
			{
				// save settings in template
				templateParams = chartTemplate.Barsrequest.FirstOrDefault(r => r.Frame == chartTemplate.TimeFrame);// NOTE: It's important to use the same Time Frame as was in 'IsDirtyTimeFrame'
			}
			catch(Exception ex)
			{
				ValbeZa.Base.DiagnosticsHelper.Debug(ex);
			}

			var newBars = new List<HistoryRequestParams>();
			foreach (DatafeedHistoryRequest r in initHistoryRequests)
			{
				// For Latest requests the end date comes from the template, or the current time
				// when the template date is MinValue; this runs before the copy below, so the
				// template keeps that date.
				if (r.BarsRequestType == BarsRequestType.Latest)
					r.LastDate = chartTemplate.LastDate == DateTime.MinValue
					                              	? DateTime.Now
					                              	: chartTemplate.LastDate;

				// save historical settings only for actually selected time-frame
				if (r.Frame == chartTemplate.TimeFrame)
				{
					chartTemplate.BarsRequestType = r.BarsRequestType;
					chartTemplate.LastDate = r.LastDate;
					chartTemplate.BarsPeriodType = r.BarsPeriod.Type;
					chartTemplate.Value = r.BarsPeriod.Value;
					chartTemplate.BarType = barType;
				}

				// update selected settings for this time-frame
				try
				{
					// A stored entry for this frame is updated in place; otherwise a new entry is
					// built and collected in newBars.
					initParams = chartTemplate.Barsrequest.FirstOrDefault(hr => hr.Frame == r.Frame);
				}
				catch(Exception ex)
				{
					ValbeZa.Base.DiagnosticsHelper.Debug(ex);
				}
				
				if(initParams != null)
				{
					initParams.BarsPeriodType = r.BarsPeriod.Type;
					initParams.BarsPeriodValue = r.BarsPeriod.Value;
					initParams.LastDate = r.LastDate;
					initParams.IsPersisted = r.IsPersisted;
					initParams.BarType = barType;
					// Any request type other than Latest is stored as UntilDate.
					initParams.BarsRequestType = r.BarsRequestType == BarsRequestType.Latest ? BarsRequestType.Latest : BarsRequestType.UntilDate;
				}
				else
				{
					var hr = new HistoryRequestParams(r.Frame,r.BarsPeriod.Type,r.BarsPeriod.Value, barType);
					hr.LastDate = r.LastDate;
					hr.IsPersisted = r.IsPersisted;
					newBars.Add(hr);
				}
			}

			// New entries are appended only when the counts differ: a template with 2 entries and
			// 3 requests gains its 1 new entry, but 3 entries and 3 requests add nothing even if
			// newBars is not empty.
			if (chartTemplate.Barsrequest.ToList().Count != initHistoryRequests.Count())
				newBars.ForEach(chartTemplate.Barsrequest.Add);

			// Runs after all fields are written and before Save, so the saved template includes
			// whatever it refreshes.
			chartTemplate.ReloadDefaults();
			chartTemplate.Save();
		}
	}

}
