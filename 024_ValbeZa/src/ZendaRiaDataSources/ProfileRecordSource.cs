/*
 * A MemberEntry data source whose SourceName getter returns null.
 */
using MemberEntries;
using QPOkTOyRTiPoc1Ny1XZ;

namespace ZendaRiaDataSources
{
	class ProfileRecordSource : DataSourceBase<MemberEntry>
	{
		protected override string SourceName
		{
			get
			{
				return null;
			}
		}
	}
}
