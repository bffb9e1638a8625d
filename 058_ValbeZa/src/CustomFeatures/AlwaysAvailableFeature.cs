/*
 * Supplies a plugin feature that has no name and always reports itself available.
 */
namespace CustomFeatures
{
    internal sealed class AlwaysAvailableFeature : ValbeZa.Plugins.Features.FeatureBase
    {
		#region Variablendeklaration
		public override string Name { get { return null; } }
        public override bool IsAvailable { get { return true; } }
	#endregion
	}
}
