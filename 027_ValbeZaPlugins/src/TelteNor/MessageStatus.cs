/*
 * Status of a server message, with explicit numbers 0 to 11; None is 0, so a default-initialised
 * status reads as None.
 */
namespace ValbeZa.Plugins.TelteNor
{
    public enum MessageStatus
    {
        None = 0,
        Pending = 1,
        NotReaded = 2,
        Postponed = 3,
        Readed = 4,
        Deleted = 5,
        New = 6,
        Open = 7,
        Closed = 8,
        Expired = 9,
        Updated = 10,
        Removed = 11
    }
}
