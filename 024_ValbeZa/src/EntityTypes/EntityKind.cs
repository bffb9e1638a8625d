/*
 * Enumerates entity kinds with explicit values from 0 to 6, so stored numbers stay fixed even if
 * the members are reordered.
 */
namespace EntityTypes;

internal enum EntityKind
{
    Webinar = 0,
    Meeting = 1,
    Group = 2,
    Event = 3,
    Post = 4,
    User = 5,
    Exhibition = 6
}
