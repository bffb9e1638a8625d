using System;

namespace ValbeZa.ChartManager.Options.States
{
    /// <summary>
    /// The option chain's settings as a chart template carries them. The full class stands in
    /// OptionChainHolderWorkspaceItemsState.cs, which stays out of the build with the option chain panels (it needs
    /// the scanning escort, compatibility and user-settings parts); no chart in the build has an option chain, so a
    /// template holds none and this keeps the template's element.
    /// </summary>
    [Serializable]
    public class OptionChainSettings
    {
    }
}
