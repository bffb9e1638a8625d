/*
 * Defines three connection modes; Live is zero, so uninitialized values default to it.
 */
namespace ValbeZa.GF
{
    public enum GFConnectionMode
    {
        Live,
        Demo,
        Development
    }
}
