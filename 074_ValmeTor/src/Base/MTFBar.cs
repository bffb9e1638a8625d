using ValbeZa.Plugins;

namespace ValmeTor.Base
{
    /// <summary>
    /// A bar of another (higher) time frame than the chart's, such as the reference market's bar.
    /// </summary>
    public class MTFBar : Bar
    {
    }
}
