/*
 * Pairs a result code with the array of devices it may carry.
 */
using raldaNo.InterfaceLib.NativeAppTypes;

namespace raldaNo.InterfaceLib {
	public class QueryDevicesResult {
		public ResultEnum		eResult;
		public Device[]			aryDevices = null;
	}
}
