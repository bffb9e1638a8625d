/*
 * Translates values between the plugin model and the GF API: order sides, types and states,
 * timestamps, price-field checks and the server endpoint to connect to. Each mapping is a pure
 * static function with no shared state. Where a switch finds no match, the method returns a fixed
 * fallback rather than throwing.
 */
using System;

using GF.Api;
using GF.Api.Contracts;
using GF.Api.Contracts.Quotes;
using GF.Api.Positions;
using IPosition = GF.Api.Positions.IPosition;
using GF.Api.Values.Orders;
using GF.Api.Values.Quotes;

using ValbeZa.GF;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Utils;
using ValbeZa.Plugins.Broker.FxPro;

namespace GFMappingUtils
{
  internal static class GFConversions
  {
    /// <summary>
    /// Always uses the first personal server address and the first port number, and the mode only
    /// shifts the port. For example, a first port of 5000 gives 5100 for Live and 5000 for Demo.
    /// </summary>
    public static Pair<string, int> BuildConnectionPair(GFConnectionMode mode, bool isMarginServer, bool isProServer)
    {
      return new Pair<string, int>(ValbeZa.Plugins.Broker.FxPro.MMApiConnectionInfo.PERSONAL_SERVER_ADDRESSES[0], mode == GFConnectionMode.Live ? ValbeZa.Plugins.Broker.FxPro.MMApiConnectionInfo.PERSONAL_SERVER_PORT_NUMBERS[0] + 100 : ValbeZa.Plugins.Broker.FxPro.MMApiConnectionInfo.PERSONAL_SERVER_PORT_NUMBERS[0]);
    }

    /// <summary>
    /// Casts by underlying numeric value, not by name, so a direction whose number has no API
    /// member passes through as an unnamed OrderSide value.
    /// </summary>
    public static GF.Api.Values.Orders.OrderSide ToApiOrderSide(ValbeZa.Plugins.OrderDirection side)
    {
        return (GF.Api.Values.Orders.OrderSide)side;
    }

    /// <summary>
    /// The four listed types map by name; any other plugin type falls back to Market.
    /// </summary>
    public static GF.Api.Values.Orders.OrderType ToApiOrderType(ValbeZa.Plugins.OrderType type)
    {
        switch(type)
        {
            case ValbeZa.Plugins.OrderType.Limit:
                return GF.Api.Values.Orders.OrderType.Limit;
            case ValbeZa.Plugins.OrderType.Market:
                return GF.Api.Values.Orders.OrderType.Market;
            case ValbeZa.Plugins.OrderType.Stop:
                return GF.Api.Values.Orders.OrderType.Stop;
            case ValbeZa.Plugins.OrderType.StopLimit:
                return GF.Api.Values.Orders.OrderType.StopLimit;
        }

        return GF.Api.Values.Orders.OrderType.Market;
    }

    /// <summary>
    /// New is reported to the plugin as Accepted, and Filled and Cancelled keep their names.
    /// </summary>
    public static ValbeZa.Plugins.OrderState FromApiOrderState(GF.Api.Values.Orders.OrderState state)
    {
        switch(state)
        {
            case GF.Api.Values.Orders.OrderState.Filled:
                return ValbeZa.Plugins.OrderState.Filled;
            case GF.Api.Values.Orders.OrderState.New:
                return ValbeZa.Plugins.OrderState.Accepted;
            case GF.Api.Values.Orders.OrderState.Cancelled:
                return ValbeZa.Plugins.OrderState.Cancelled;
            case GF.Api.Values.Orders.OrderState.Suspended:
                // Suspended and all unlisted states map to Unknown, just as the fallback does.
                return ValbeZa.Plugins.OrderState.Unknown;
        }

        return ValbeZa.Plugins.OrderState.Unknown;
    }

    /// <summary>
    /// Buy and Sell map by name; any other API side yields the enum's default, which is its zero
    /// value.
    /// </summary>
    public static ValbeZa.Plugins.OrderDirection FromApiOrderSide(GF.Api.Values.Orders.OrderSide side)
    {
      switch(side)
      {
        case GF.Api.Values.Orders.OrderSide.Buy:
            return ValbeZa.Plugins.OrderDirection.Buy;
        case GF.Api.Values.Orders.OrderSide.Sell:
            return ValbeZa.Plugins.OrderDirection.Sell;
      }
      return default(ValbeZa.Plugins.OrderDirection);
    }

    public static DateTime NormalizeTime(DateTime v, ITimeFrame t = null, IInstrument instrument = null)
    {
            return v;
    }

    /// <summary>
    /// DateTime.MinValue is returned before any conversion, so it is never shifted by a local
    /// offset. Unspecified kinds are taken as UTC, so 10:00 Unspecified stays 10:00 UTC, while
    /// 10:00 Local on a UTC+2 machine becomes 08:00 UTC.
    /// </summary>
    public static DateTime Dt2Value(DateTime dt)
    {
      if (dt == DateTime.MinValue)
        return dt;
      if (dt.Kind == DateTimeKind.Unspecified)
        dt = DateTime.SpecifyKind(dt, DateTimeKind.Utc);

      return dt.ToUniversalTime();
    }

    /// <summary>
    /// True for any date strictly between MinValue and MaxValue; weekday and holiday are not
    /// checked.
    /// </summary>
    public static bool IsTradingDay(DateTime date)
    {
      return (date > DateTime.MinValue && date < DateTime.MaxValue);
    }

    /// <summary>
    /// A field counts only if it is present and its value is strictly positive, so a stored 0.0 or
    /// a negative price is treated as absent.
    /// </summary>
    public static bool HasPriceField(this IPrice price, PriceFields field)
    {
      return price.HasField(field) && price.GetDoubleValue(field) > 0.0;
    }

    public static int Qty(IPosition pos)
    {
            return 0;
    }

    public static int GetMinimumQuantity(IContract instr, int qty)
    {
            return 0;
    }

    public static int GetMaximumQuantity(IContract instr, int qty)
    {
            return 0;
    }

    public static int GetContractMultiplier(IContract instr)
    {
      return 0;
    }

    private static int GetLotSize(IContract instr)
    {
      return 0;
    }

    public static long ToContractQuantity(IInstrument instrument, long lots)
    {
            return 0L;
    }
  }
}
