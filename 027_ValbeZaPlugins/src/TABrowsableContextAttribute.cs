/*
 * A class-level attribute carrying a TABrowsableContext value, set at construction and defaulting
 * to All. Subclasses do not inherit it.
 */
using System;

namespace ValbeZa.Plugins
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class TABrowsableContextAttribute : Attribute
	{
		private readonly TABrowsableContext _context;
		public TABrowsableContext Context { get { return _context; } }

		public TABrowsableContextAttribute(TABrowsableContext context = TABrowsableContext.All)
		{ _context = context; }
	}
}
