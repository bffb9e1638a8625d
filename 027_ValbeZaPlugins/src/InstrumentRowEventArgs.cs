using System;

namespace ValbeZa.Plugins;

/// <summary>
/// Event args class for events that provide an instrument and a row
/// </summary>
public class InstrumentRowEventArgs : EventArgs
{
  /// <summary>
  /// Both values are fixed at construction and never validated, so either one may be null.
  /// </summary>
  private readonly IInstrument instrument;
  private readonly IRow row;

  /// <summary>
  /// Gets the instrument.
  /// </summary>
  /// <value>
  /// The instrument.
  /// </value>
  public IInstrument Instrument
  {
    get
    {
      return this.instrument;
    }
  }

  /// <summary>
  /// Gets the row.
  /// </summary>
  /// <value>
  /// The row.
  /// </value>
  public IRow Row
  {
    get
    {
      return this.row;
    }
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="T:ValbeZa.Plugins.InstrumentRowEventArgs" /> class.
  /// </summary>
  /// <param name="instrument">The instrument.</param>
  /// <param name="row">The row.</param>
  public InstrumentRowEventArgs(IInstrument instrument, IRow row)
  {
    // Stored as given; subclasses such as InstrumentPauseEventArgs build on this through base.
    this.instrument = instrument;
    this.row = row;
  }
}
