/*
 * Live is an alias of Direct, both 1, so a default zero matches no member.
 */
namespace ValbeZa.Plugins
{
    public enum OrderMode : byte
    {
        Direct = 1,
        Live = Direct,
        Synthetic = 2,
        Dynamic = 3
    }
}
