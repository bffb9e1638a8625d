/*
 * Defines a sealed feature whose name is null and whose availability is unconditionally true.
 */
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using Nevron.UI;

namespace FeaturesTwo
{
	internal sealed class NullNameFeatureTwo : FeatureBase
	{
		public override string Name
		{
			get
			{
				// Name yields null on every read, and IsAvailable stays true.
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
