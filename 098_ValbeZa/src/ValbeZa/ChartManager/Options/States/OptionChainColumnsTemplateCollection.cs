using System.Collections.Generic;

namespace ValbeZa.ChartManager.Options.States
{
    /// <summary>
    /// The option chain's column templates, as the settings' property grid lists them.
    /// </summary>
    public class OptionChainColumnsTemplateCollection : List<OptionChainColumnState>
    {
    }
}
