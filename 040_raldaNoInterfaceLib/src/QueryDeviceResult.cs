/*
 * Pairs a result code with the single device it may carry.
 */
using raldaNo.InterfaceLib.NativeAppTypes;

namespace raldaNo.InterfaceLib {
	public class QueryDeviceResult {
		public ResultEnum		eResult;
		public Device			device = null;
	}
}
