/*
 * Choice of NewTick, PrevClose or Disabled for how an open price is taken.
 */
namespace ValbeZa.Plugins
{
    public enum OpenPriceStrategy
    {
        NewTick,
        PrevClose,
        Disabled
    }
}
