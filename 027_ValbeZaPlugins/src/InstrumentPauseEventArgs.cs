namespace ValbeZa.Plugins;

/// <summary>
/// Event args class for the InstrumentPause event
/// </summary>
public class InstrumentPauseEventArgs : InstrumentRowEventArgs
{
  /// <summary>
  /// True means play and false means pause, so a single event covers both actions.
  /// </summary>
  private readonly bool isPlay;

  /// <summary>
  /// If the event is a 'play' event.  False if it is a 'pause' event.
  /// </summary>
  public bool IsPlay
  {
    get
    {
      return this.isPlay;
    }
  }

  public InstrumentPauseEventArgs(IInstrument instrument, IRow row, bool isPlay)
    : base(instrument, row)
  {
    this.isPlay = isPlay;
  }
}
