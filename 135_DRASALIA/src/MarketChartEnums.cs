/*
 * Int- and byte-backed enums for dock positions, signal arrows, mouse operations, magnet modes and
 * order group kinds.
 */
namespace DRASALIA
{
    public enum DockPosition : int { BottomRight, BottomLeft, BottomCenter, TopRight, TopLeft, TopCenter, Center, None, Custom }
    public enum ChartSignalType : int { ArrowUp, ArrowDown, ArrowLeft, ArrowRight }
    public enum MouseOperation : int
    {
        /// <summary>
        /// Wheel scrolling is split into separate WheelUp and WheelDown members.
        /// </summary>
        Move, Enter, Leave, LeftDown, LeftUp, RightDown, RightUp, MiddleDown, MiddleUp, WheelUp, WheelDown, DoubleClick
    };
    public enum MagnetizeType : byte
    {
        None, ToOHLC, ToHL, All
    }
    public enum OrderGroupKind : byte
    {
        OCO, ORO, IfDone, ComboStrategy
    }
}
