using System;

namespace ValbeZa.Plugins;

/// <summary>
/// Provides data for events that provide information about a running strategy. 
/// </summary>
public class RunningStrategyEventArgs : EventArgs
{
  /// <summary>
  /// Fixed at construction; null is accepted and passed through unchecked.
  /// </summary>
  private readonly IRunningStrategy runningStrategy;

  /// <summary>
  ///     Gets the running strategy associated with this event.
  /// </summary>
  /// <value>
  ///     The running strategy associated with this event.
  /// </value>
  public IRunningStrategy RunningStrategy
  {
    get
    {
      return this.runningStrategy;
    }
  }

  /// <summary>
  ///     Creates a new <see cref="T:ValbeZa.Plugins.RunningStrategyEventArgs" />
  ///     based on the specified running strategy.
  /// </summary>
  /// <param name="runningStrategy">The running strategy for the new instance of the <see cref="T:ValbeZa.Plugins.RunningStrategyEventArgs" /> class.</param>
  public RunningStrategyEventArgs(IRunningStrategy runningStrategy)
  {
    // Stored without a null check, so handlers must allow for a null strategy.
    this.runningStrategy = runningStrategy;
  }
}
