using System;
using System.IO;
using raldaNo.InterfaceLib;
using raldaNo.InterfaceLib.NativeAppTypes;
using Xunit;

namespace ValbeZa.Tests.NorneTix
{
    public class VideoSessionClientTests
    {
        /// <summary>
        /// The video-session client starts on the realtime-session engine's stand-in (no device, no server): the
        /// device lists come back empty and successful, while asking for the current camera finds none.
        /// </summary>
        [Fact]
        public void DeviceListsAreEmptyOnAMachineWithoutDevices()
        {
            var client = new raldaNo.NorneTix.Client.Client();
            var directory = AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar;
            Assert.Equal(ResultEnum.Success, client.init(directory, "NorneTix", Path.GetTempPath(), LogSeverityEnum.Off, false, false));
            try
            {
                var cameras = client.getVideoRecordingDevicesSync();
                Assert.Equal(ResultEnum.Success, cameras.eResult);
                Assert.Empty(cameras.aryDevices);
                Assert.Empty(client.getAudioRecordingDevicesSync().aryDevices);
                Assert.Empty(client.getMonitorsSync().aryDevices);

                var camera = client.getVideoRecordingDeviceSync();
                Assert.Equal(ResultEnum.Error, camera.eResult);
                Assert.Null(camera.device);
            }
            finally
            {
                client.destroy();
            }
        }
    }
}
