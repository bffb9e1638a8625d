/*
 * Plugin feature named by ModuleResolver.Name; availability follows
 * GuiManager.IsCredentialValidated on each access.
 */
namespace ValbeZa.GuiManager
{
    internal sealed class SupportTicketsFeature : Plugins.Features.FeatureBase
    {
        public override string Name => ModuleResolver.Name;
        public override bool IsAvailable => GuiManager.IsCredentialValidated;
    }
}
