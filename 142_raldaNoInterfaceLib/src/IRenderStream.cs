/*
 * Declares a stream whose picture can be attached to or detached from DirectX render controls.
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
