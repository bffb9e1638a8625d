/*
 * Pairs a native status code with the devices a query returned.
 */
namespace raldaNo.InterfaceLib
{
	public class QueryDevicesResult
	{
		public InterfaceLib.ResultEnum eResult;
		public InterfaceLib.Device[] aryDevices;

		public QueryDevicesResult()
		{

		}
	}
}
