/*
 * Defines a sealed FeatureBase subclass that has no name and reports itself as available.
 */
#region Using Statements
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Plugins.Features;
#endregion

namespace Features.Tertiary
{
	internal sealed class ThirdFeature
		: FeatureBase
	{
		public override string Name => null;

		/// <summary>
		/// Fixed at true, so availability depends on no condition or state.
		/// </summary>
		public override bool IsAvailable => true;
    }
}
