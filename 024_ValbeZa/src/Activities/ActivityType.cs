/*
 * Seven activity kinds, each pinned to an explicit value from 0 to 6.
 */
namespace Activities
{
    internal enum ActivityType
    {
        Webinar = 0,
        Meeting = 1,
        Group = 2,
        Event = 3,
        Post = 4,
        User = 5,
        Exhibition = 6,
    }
}
