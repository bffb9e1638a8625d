/*
 * One table row: its instrument, its list of column cells and a settable selection flag.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins
{
	public interface IRow
    {
		Instrument Instrument { get; }
		IList<IColumn> Cells { get; }
		bool Selected { get; set; }
	}
}
