// The order selector's tracking types: it holds lists of them and reads no member of them.
namespace Registry.Symbols
{
    /// <summary>The symbols the selector's orders are registered under.</summary>
    internal sealed class SymbolRegistry
    {
    }
}

namespace Reporting.Converters
{
    /// <summary>Reports a market order's changes to the selector.</summary>
    internal sealed class MarketOrderReporter
    {
    }
}

namespace Trading.Tracking
{
    /// <summary>Who an order entry belongs to.</summary>
    internal sealed class EntryOwner
    {
    }

    /// <summary>An order the selector tracks.</summary>
    internal sealed class TrackedOrder
    {
    }
}
