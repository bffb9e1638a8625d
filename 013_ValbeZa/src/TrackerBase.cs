using ValbeZa.Plugins;

/// <summary>Base of the datafeed's trackers: records that pair a feed-side number with what it stands for.</summary>
internal abstract class TrackerBase
{
}
