/*
 * Handler type reporting a screen stream's new resolution as a Size.
 */
using System.Drawing;
 
namespace raldaNo.InterfaceLib.ScreenStreamTypes
{
    public delegate void ResolutionChangeEventHandler(object sender, Size resolution);

}
