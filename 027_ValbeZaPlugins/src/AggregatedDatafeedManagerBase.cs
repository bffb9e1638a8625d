/*
 * Makes mappings follow the active data feed: MappingsId returns whatever ActiveDataFeedId a
 * subclass reports.
 */
using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public abstract class AggregatedDatafeedManagerBase : DatafeedManagerBase, IAggregatedDatafeedManager
    {
        public override Guid MappingsId => ActiveDataFeedId;

        public abstract Guid ActiveDataFeedId { get; }

    }
}
