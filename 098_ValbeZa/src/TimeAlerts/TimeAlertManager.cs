using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using DRASALIA;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;
namespace TimeAlerts
{
  /// <summary>
  /// Keeps one chart drawing (a time alert line, IChart.AddDrawingTimeAlert) per alert ID and keeps
  /// each drawing's position, text, colours and visibility in step with its alert. The dictionary is the only record of which drawings this
  /// class owns.
  /// </summary>
  internal sealed class TimeAlertManager
  {
    private readonly CtlChart chart;
    private readonly Dictionary<int, ITimeAlertDrawing> drawings = new Dictionary<int, ITimeAlertDrawing>();
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TimeAlertManager(CtlChart chart) => this.chart = chart;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadAlerts(IEnumerable<ITimeAlert> alerts)
    {
      // Each alert is created or refreshed before it is styled, because UpdateDrawing returns
      // early for an ID that has no drawing yet.
      foreach (ITimeAlert x in alerts)
      {
        this.CreateOrUpdateDrawing(x);
        this.UpdateDrawing(x);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void HandleAlertAction(ITimeAlert alert, AlertEventArgs.AlertAction action)
    {
      // Any action other than Added, Changed or Removed is ignored.
      switch (action)
      {
        case AlertEventArgs.AlertAction.Add:
        case AlertEventArgs.AlertAction.Edit:
          this.CreateOrUpdateDrawing(alert);
          this.UpdateDrawing(alert);
          break;
        case AlertEventArgs.AlertAction.Remove:
          this.RemoveDrawing(alert.Id);
          break;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsTimeAlertDrawing(IDrawObject drawing) => !(drawing is ITimeAlertDrawing) || this.drawings.ContainsValue((ITimeAlertDrawing) drawing);
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateDrawing(ITimeAlert alert)
    {
      // Inactive alerts keep their last styling and visibility here; they are neither restyled nor
      // hidden.
      if (!this.drawings.ContainsKey(alert.Id) || !alert.IsActive)
        return;
      bool flag = false;
      ITimeAlertDrawing timeAlertDrawing = this.drawings[alert.Id];
      // The time is range-checked against the loaded bars, so a drawing that is off them stays
      // hidden; the alert's chart options may keep it off this instrument's chart.
      IBarStore bars = this.chart.Bars;
      if (bars != null && bars.Count > 0 && timeAlertDrawing.X >= bars[0].Timestamp && timeAlertDrawing.X <= bars[bars.Count - 1].Timestamp)
        flag = alert.ChartOptions == null || alert.ChartOptions.IsDisplayed && alert.ChartOptions.IsVisibleFor(this.chart.Instrument);
      ((ChartDrawingOne) ((DrawingBase.DrawObjectBase) timeAlertDrawing).ChartObject).IsVisible = flag;
      // The chart is refreshed only when the marker is shown; hiding it does not trigger a repaint
      // here.
      if (!flag)
        return;
      this.chart.Refresh();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreateOrUpdateDrawing(ITimeAlert alert)
    {
      // The drawing is put on the chart again under the alert's tag, which takes the place of the
      // one it had, so a changed time, text or colour moves and restyles the marker.
      ITimeAlertChartOptions options = alert.ChartOptions;
      System.Drawing.Color color = options != null && !options.Color.IsEmpty ? options.Color : System.Drawing.Color.OrangeRed;
      ITimeAlertDrawing timeAlertDrawing = this.chart.AddDrawingTimeAlert(0, null, "TimeAlert" + alert.Id, alert.OccurrenceDateTime, color,
        options?.DashStyle ?? DashStyle.Solid, options != null && options.Width > 0 ? options.Width : 1, alert.Message);
      this.drawings[alert.Id] = timeAlertDrawing;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveDrawing(int alertId)
    {
      // Removing an unknown ID does nothing.
      if (!this.drawings.ContainsKey(alertId))
        return;
      this.chart.RemoveDrawObject(this.drawings[alertId]);
      this.drawings.Remove(alertId);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RemoveAllDrawings()
    {
      // The chart removals only read the dictionary while it is being iterated, and Clear runs
      // after the loop, so no enumeration breaks.
      foreach (int key in (IEnumerable<int>) this.drawings.Keys)
        this.chart.RemoveDrawObject(this.drawings[key]);
      this.drawings.Clear();
    }
  }
}
