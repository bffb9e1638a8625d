/*
 * Languages stored in one byte, with Unknown as zero, the default enum value.
 */
namespace ValbeZa.Server.DataModels
{
    /* a reduced set of languages */

	public enum Language : byte {
		Unknown = 0,
		English = 1,
		German = 2,
		Spanish = 3,
		French = 4,
		Italian = 5,
		Greek = 6,
		Russian = 7,
		Ukrainian = 8,
		Chinese= 9,
		Japanese= 10,
		Hindi = 11
	}

}
