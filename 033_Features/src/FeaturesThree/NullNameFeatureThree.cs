/*
 * Defines a sealed feature that returns null for its name and always reports itself available.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using Nevron.UI;

namespace FeaturesThree
{
	internal sealed class NullNameFeatureThree : FeatureBase
	{
		public override string Name
		{
			get
			{
				// Any code that reads Name must cope with null.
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
