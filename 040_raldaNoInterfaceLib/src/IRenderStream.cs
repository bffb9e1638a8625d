/*
 * Stream whose picture is drawn into render controls that the caller attaches and detaches.
 */
using raldaNo.RenderControlLibrary;

namespace raldaNo.InterfaceLib
{
    public interface IRenderStream : IStream
    {
        ResultEnum addRenderControl(DirectXRenderSlaveControl control);

        ResultEnum removeRenderControl(DirectXRenderSlaveControl control);
    }
}
