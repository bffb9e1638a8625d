/*
 * An extension that tests whether a DrawingExtensionDirection value contains a flag.
 */
namespace DRASALIA
{
    public static class DrawingExtensionDirectionEx
    {
        public static bool HasFlag(this DrawingExtensionDirection value, DrawingExtensionDirection flag)
        {
            // True only when every bit of flag is set in value.
            return (value & flag) == flag;
        }
    }
}
