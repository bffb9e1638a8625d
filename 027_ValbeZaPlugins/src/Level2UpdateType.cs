/*
 * Marks a level 2 update as affecting the ask side or the bid side.
 */
namespace ValbeZa.Plugins
{
    public enum Level2UpdateType
    {
        Ask,
        Bid
    }
}
