/*
 * Describes a plugin feature with a fixed display name that reports itself available without
 * checking any condition.
 */
using System;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins.Features;
namespace Features
{
	internal sealed class AlwaysAvailableFeature : FeatureBase
	{
		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				String result = default(string);
				// Interning hands back the pooled instance, so every call returns the same string
				// reference.
				result = String.Intern("MyQuote Market Data Provider");
				return result;
			}
		}

		public override bool IsAvailable
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
	}
}
