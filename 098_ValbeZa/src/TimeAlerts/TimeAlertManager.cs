using System.Windows.Forms;
using DRASALIA;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System;
using System.Drawing.Drawing2D;
using ValbeZa;
using ValbeZa.ChartManager;
using ValbeZa.Helper;
using ValbeZa.Plugins;
#if UNRESOLVED_API // the namespaces ValbeZa.Plugins.AlroniaChart.DataObjects and ValbeZa.UserControls (058, not referenced by 098) stand nowhere here
using ValbeZa.Plugins.AlroniaChart.DataObjects;
using ValbeZa.UserControls;
#endif
namespace TimeAlerts
{
  /// <summary>
  /// Keeps one chart drawing per alert ID and keeps each drawing's position, text, colours and
  /// visibility in step with its alert. The dictionary is the only record of which drawings this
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
    public bool IsTimeAlertDrawing(IChartDrawing drawing) => drawing is ITimeAlertDrawing && this.drawings.ContainsValue((ITimeAlertDrawing) drawing);
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateDrawing(ITimeAlert alert)
    {
      // Inactive alerts keep their last styling and visibility here; they are neither restyled nor
      // hidden.
      if (!this.drawings.ContainsKey(alert.Id) || !alert.IsActive)
        return;
      bool flag = false;
      ITimeAlertDrawing timeAlertDrawing = this.drawings[alert.Id];
#if UNRESOLVED_API // the chart-object model (XInt, Bars.GetTimeByIndex/Periodicity, BasedOnDate(Time), SetColor/ColorType, SetFont, Visibility, UC_OrderPadChart_ChartSettings, ChartDrawingObjectAppearance, ColorConverter) stands nowhere
      // XInt is range-checked before the bar lookup, so a drawing that is off the loaded bars
      // stays hidden instead of causing an index error.
      if (timeAlertDrawing.XInt >= 0 && timeAlertDrawing.XInt < this.chart.Bars.Count)
      {
        DateTime timeByIndex = this.chart.Bars.GetTimeByIndex(timeAlertDrawing.XInt);
        // With dynamic bars the full timestamp must match the bar time; with any other periodicity
        // only the date part is compared.
        flag = this.chart.Bars.Periodicity == BarPeriodicity.DynamicBars ? alert.BasedOnDateTime.Equals(timeByIndex) : alert.BasedOnDate.Equals(timeByIndex);
      }
      // The scale is fixed at 1.0, so the font is always Arial at 8 points.
      double num = 1.0;
      System.Drawing.Color defaultColor = UC_OrderPadChart_ChartSettings.GetColor().Alert;
      System.Drawing.Color apply = ChartDrawingObjectAppearance.TextColor.GetValue<ITimeAlert>(alert, defaultColor);
      timeAlertDrawing.SetColor(apply, ColorType.Frame);
      timeAlertDrawing.SetColor(ColorConverter.ApplyTransparency(apply, 128), ColorType.Background);
      // The frame is drawn fully opaque, the background uses alpha 128 of the same colour, and the
      // secondary background uses alpha 64 of a blended highlight.
      timeAlertDrawing.SetColor(ColorConverter.ApplyTransparency(ColorConverter.BlendHighlight(apply), 64), ColorType.SecondaryBackgound);
      timeAlertDrawing.SetFont(new System.Drawing.Font("Arial", 8f * (float) num));
      timeAlertDrawing.Visibility = flag ? ChartDrawingObjectVisibility.All : ChartDrawingObjectVisibility.Hidden;
#else
      // The time is range-checked against the loaded bars, so a drawing that is off them stays
      // hidden; the alert's chart options may keep it off this instrument's chart.
      IBarStore bars = this.chart.Bars;
      if (bars != null && bars.Count > 0 && timeAlertDrawing.X >= bars[0].Timestamp && timeAlertDrawing.X <= bars[bars.Count - 1].Timestamp)
        flag = alert.ChartOptions == null || alert.ChartOptions.IsDisplayed && alert.ChartOptions.IsVisibleFor(this.chart.Instrument);
      ((ChartDrawingOne) ((DrawingBase.DrawObjectBase) timeAlertDrawing).ChartObject).IsVisible = flag;
#endif
      // The chart is refreshed only when the marker is shown; hiding it does not trigger a repaint
      // here.
      if (!flag)
        return;
      this.chart.Refresh();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreateOrUpdateDrawing(ITimeAlert alert)
    {
#if UNRESOLVED_API // ChartDrawingObjects.GetCloneableDrawingObjectInstance, AddChartDrawing, IsCreationCompleted, YValues, Alert, Text and GetFullName stand nowhere; the chart's AddDrawingTimeAlert makes the line
      ITimeAlertDrawing timeAlertDrawing;
      if (this.drawings.ContainsKey(alert.ID))
      {
        timeAlertDrawing = this.drawings[alert.ID];
      }
      else
      {
        // A new drawing is registered in the dictionary before it is added to the chart, and it is
        // marked as completed so the chart does not treat it as still being drawn.
        timeAlertDrawing = this.chart.ChartDrawingObjects.GetCloneableDrawingObjectInstance<ITimeAlertDrawing>();
        this.drawings.Add(alert.ID, timeAlertDrawing);
        this.chart.AddChartDrawing((IChartDrawing) timeAlertDrawing);
        timeAlertDrawing.IsCreationCompleted = true;
      }
      // A single Y value anchors the marker at the alert price. The same assignment runs for
      // existing drawings, so price changes move the marker.
      timeAlertDrawing.YValues = new double?[1]
      {
        new double?(alert.Price)
      };
      timeAlertDrawing.Alert = alert;
      timeAlertDrawing.Text = alert.GetFullName();
      timeAlertDrawing.Tag = (object) alert;
#else
      // The drawing is put on the chart again under the alert's tag, which takes the place of the
      // one it had, so a changed time, text or colour moves and restyles the marker.
      ITimeAlertChartOptions options = alert.ChartOptions;
      System.Drawing.Color color = options != null && !options.Color.IsEmpty ? options.Color : System.Drawing.Color.OrangeRed;
      ITimeAlertDrawing timeAlertDrawing = this.chart.AddDrawingTimeAlert(0, null, "TimeAlert" + alert.Id, alert.OccurrenceDateTime, color,
        options?.DashStyle ?? DashStyle.Solid, options != null && options.Width > 0 ? options.Width : 1, alert.Message);
      this.drawings[alert.Id] = timeAlertDrawing;
#endif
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
