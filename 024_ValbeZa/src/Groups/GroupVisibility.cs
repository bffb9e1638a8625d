/*
 * Five visibility kinds, each pinned to an explicit value from 0 to 4.
 */
namespace Groups
{
    internal enum GroupVisibility
    {
        Private = 0,
        Group = 1,
        Community = 2,
        Webinar = 3,
        Exhibition = 4,
    }
}
