namespace ValbeZa.Plugins
{
  /// <summary>
  /// Pairs a chart time frame with the number of days of history that go with it.
  /// </summary>
  public class TemplateTimeFrameInfo
  {
    #region Instance Fields

    private TimeFrame m_TimeFrame;
    private int m_DaysBack;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the time frame.
    /// </summary>
    /// <value>The time frame.</value>
    public TimeFrame TimeFrame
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
    /// Gets or sets the days back.
    /// </summary>
    /// <value>The days back.</value>
    public int DaysBack
    {
      get
      {
        return 0;
      }

      set
      {
      }
    }

    #endregion
  }
}
