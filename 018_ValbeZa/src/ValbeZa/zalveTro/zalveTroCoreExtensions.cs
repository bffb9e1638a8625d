using ValbeZa.Plugins;

namespace ValbeZa.zalveTro
{
    /// <summary>
    /// The zalveTro services a core gives its plug-ins.
    /// </summary>
    public static class zalveTroCoreExtensions
    {
        public static zalveTroRequestLogger GetxYardsRequestLogger(this ICore core)
        {
            return new zalveTroRequestLogger(core);
        }
    }
}
