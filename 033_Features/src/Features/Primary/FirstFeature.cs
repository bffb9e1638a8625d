/*
 * Defines a sealed FeatureBase subclass whose name is null and which reports itself as available.
 */
#region Using Statements
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Plugins.Features;
#endregion

namespace Features.Primary
{
	internal sealed class FirstFeature
		: FeatureBase
	{
		public override string Name => null;

		/// <summary>
		/// Constant true, computed on each read, since no state is consulted.
		/// </summary>
		public override bool IsAvailable => true;
    }
}
