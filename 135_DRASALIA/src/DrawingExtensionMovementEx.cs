/*
 * An extension that tests whether a DrawingExtensionMovement value contains a flag.
 */
namespace DRASALIA
{
    public static class DrawingExtensionMovementEx
    {
        public static bool HasFlag(this DrawingExtensionMovement value, DrawingExtensionMovement flag)
        {
            // True only when every bit of flag is set in value.
            return (value & flag) == flag;
        }
    }
}
