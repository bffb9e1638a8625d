/*
 * Carries the data for a position-update event: a yMemSEFnIxx26iT6qnn entry, a DatafeedPosition
 * and a TradingOrderState. Each is kept in its own field behind a plain property with no checks,
 * so the code raising the event fills them in.
 */
using System;
using ValbeZa.Plugins;
using fbhnmwFtkAyMesaWBig;

namespace TradingTechnologiesWrapper.Trading
{
  internal class PositionUpdateEventArgs : EventArgs
  {
    private yMemSEFnIxx26iT6qnn entry;
    private DatafeedPosition position;
    /// <summary>
    /// Set apart from Position, and nothing here keeps the two consistent.
    /// </summary>
    private TradingOrderState orderState;

    public yMemSEFnIxx26iT6qnn Entry
    {
      get
      {
        return this.entry;
      }
      set
      {
        this.entry = value;
      }
    }

    public DatafeedPosition Position
    {
      get
      {
        return this.position;
      }
      set
      {
        this.position = value;
      }
    }

    public TradingOrderState OrderState
    {
      get
      {
        return this.orderState;
      }
      set
      {
        this.orderState = value;
      }
    }

    public OrderChangedEventArgs OrderChanged
    {
      get
      {
        return null;
      }
      set
      {
      }
    }
  }
}
