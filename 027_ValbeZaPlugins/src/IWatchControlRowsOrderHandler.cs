/*
 * Row comparer for a watch grid, carrying its sort items, an on/off switch and a resort timeout.
 */
namespace ValbeZa.Plugins
{
    using System;
    using System.Collections.Generic;

    public interface IWatchControlRowsOrderHandler : IComparer<IRow>
    {
        List<WatchControlSortItem> SortItems { get; }

        bool SortEnabled { get; set; }

        TimeSpan ResortTimeout { get; set; }
    }
}
