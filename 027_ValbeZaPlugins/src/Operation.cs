/*
 * Byte-backed change kind: insert, update or remove.
 */
namespace ValbeZa.Plugins
{
    public enum Operation : byte
    {
        Insert,
        Update,
        Remove
    }
}
