// Stand-in for raldaNo.RenderControlLibrary's DirectXRenderSlaveControl, a renderer's control that the native
// realtime-session engine draws video and screen frames into through its window handle. Not served; here it is a
// plain WinForms control whose handle the interface library (040) hands on, and nothing draws into it.
using System.Windows.Forms;

namespace raldaNo.RenderControlLibrary
{
    public class DirectXRenderSlaveControl : Control
    {
    }
}
