using System.Collections.Generic;

namespace ValbeZa.Internal.Eod.DataProcessing
{
	/// <summary>
	/// Hands on the rows of one downloaded page of a request as they come in.
	/// </summary>
	public delegate void RequestDataHandler(Request request, IList<IList<object>> rows);
}
