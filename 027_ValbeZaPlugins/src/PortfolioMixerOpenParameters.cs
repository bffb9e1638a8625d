using System;

namespace ValbeZa.Plugins
{
  /// <summary>
  /// Options for opening the portfolio mixer: entry and exit times, chart template, time frame,
  /// realtime flag and instrument list.
  /// </summary>
  public class PortfolioMixerOpenParameters
  {
    #region Instance Fields

    public DateTime EntryDateTime;
    public DateTime ExitDateTime;
    public string ChartTemplate;

    private ITimeFrame m_TimeFrame;
    private bool m_IsRealtimeMode;

    public IInstrumentsList InstrumentList;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the time frame.
    /// </summary>
    /// <value>The time frame.</value>
    public ITimeFrame TimeFrame
    {
      get
      {
        return null;
      }

      set
      {
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this instance is realtime mode.
    /// </summary>
    /// <value>
    /// 	<c>true</c> if this instance is realtime mode; otherwise, <c>false</c>.
    /// </value>
    public bool IsRealtimeMode
    {
      get
      {
        return true;
      }

      set
      {
      }
    }

    #endregion
  }
}
