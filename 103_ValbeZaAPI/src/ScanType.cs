using System.Runtime.Versioning;
namespace ValbeZa.API
{
    /// <summary>
    /// This Enumeration types the scan in either long or short modus
    /// </summary>
	public enum ScanType : sbyte
	{
		/// <summary>
		/// Long and Short are pinned to 1 and -1, and Undefined is the default 0.
		/// </summary>
		Undefined = 0,
		Long = 1,
		Short = -1
	}	
}
