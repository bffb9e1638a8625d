using System.Collections.Generic;
using System.Runtime.CompilerServices;


namespace ValbeZa.Internal.Eod.Parameters
{
	public abstract class FilterParametersSet
	{
		/// <summary>
		/// Subclasses expose their parameters only through GetAllParameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected FilterParametersSet()
		{
		}

		public abstract IEnumerable<FilterParameter> GetAllParameters();
	}
}
