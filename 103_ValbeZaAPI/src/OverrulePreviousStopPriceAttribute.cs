/*
 * Attaches an Overrule flag to a class; by default the attribute cannot repeat on one class and
 * subclasses inherit it.
 */
using System;

namespace ValbeZa.API
{
																		[AttributeUsage(AttributeTargets.Class)]
	public class OverrulePreviousStopPriceAttribute : Attribute
	{
		private bool _overrule;

		public bool Overrule
		{
			get { return true; }
			set { }
		}

		public OverrulePreviousStopPriceAttribute()
		{
			
		}

		public OverrulePreviousStopPriceAttribute(bool overrule)
		{
			
		}

	}
}
