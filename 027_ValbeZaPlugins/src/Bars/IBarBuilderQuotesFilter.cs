/*
 * Filter hook for a bar builder, with one overload for quotes and one for ticks; each overload is
 * given the builder.
 */
namespace ValbeZa.Plugins.Bars
{
    public interface IBarBuilderQuotesFilter
    {
        bool Filter(IBarBuilder barBuilder, Level1Quote quote);

        bool Filter(IBarBuilder barBuilder, DatafeedTickData tick);
    }
}
