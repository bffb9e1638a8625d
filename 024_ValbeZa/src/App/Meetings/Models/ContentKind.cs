/*
 * Enumerates the kinds of content item, from webinar to exhibition.
 */
namespace App.Meetings.Models
{
    internal enum ContentKind
    {
        Webinar,
        Meeting,
        Group,
        Event,
        Post,
        User,
        Exhibition,
    }
}
