using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	/// <summary>
	/// The set's groups: each made of one parameter of each given type, under its id and display name.
	/// </summary>
	internal partial class FilterParametersSet
	{
		/// <summary>
		/// Every parameter of the set, in the order of its groups.
		/// </summary>
		public IEnumerable<FilterParameter> Parameters => GetAllParameters();

		private void AddGroup(string id, string displayName, params Type[] parameterTypes)
		{
			groups.Add(new FilterGroupGeneral(displayName, parameterTypes.Select(t => (FilterParameter)Activator.CreateInstance(t)).ToArray()));
		}
	}
}
