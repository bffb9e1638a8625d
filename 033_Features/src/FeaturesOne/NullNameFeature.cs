/*
 * Defines a sealed feature whose Name getter returns null while IsAvailable always returns true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using Nevron.UI;

namespace FeaturesOne
{
	internal sealed class NullNameFeature : FeatureBase
	{
		public override string Name
		{
			get
			{
				// Code reading Name gets null here, not an empty string.
				return null;
			}
		}

		public override bool IsAvailable
		{
			get
			{
				return true;
			}
		}
	}
}
