/*
 * Defines a sealed FeatureBase subclass with a null name that is available unconditionally.
 */
#region Using Statements
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Plugins.Features;
#endregion

namespace Features.Secondary
{
	internal sealed class SecondFeature
		: FeatureBase
	{
		/// <summary>
		/// Null is returned on every read because this class has no backing field.
		/// </summary>
		public override string Name => null;

		public override bool IsAvailable => true;
    }
}
