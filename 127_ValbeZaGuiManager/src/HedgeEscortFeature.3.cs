/*
 * Public plugin feature named by ModuleResolver.Name; availability re-reads
 * GuiManager.IsCredentialValidated on every access.
 */
namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Licensing features
    /// </summary>
    public sealed class HedgeEscortFeature : Plugins.Features.FeatureBase
    {
        public override string Name => ModuleResolver.Name;
        public override bool IsAvailable => GuiManager.IsCredentialValidated;
    }
}
