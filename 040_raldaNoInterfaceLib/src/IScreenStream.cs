/*
 * Rendered screen stream that also reports changes to its resolution.
 */
using raldaNo.InterfaceLib.ScreenStreamTypes;

namespace raldaNo.InterfaceLib
{
    public interface IScreenStream : IRenderStream, IStream
    {
        event ResolutionChangeEventHandler ResolutionChanged;
    }
    
}
