/*
 * Enumeration with a single member, whose value is zero.
 */
namespace ValbeZa.Helper.Obfuscators
{
    public enum ObfuscatorType
    {
        DeepSea,
    }
}
