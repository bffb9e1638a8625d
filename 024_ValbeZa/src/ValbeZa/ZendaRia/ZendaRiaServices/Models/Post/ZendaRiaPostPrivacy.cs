/*
 * Post privacy levels with implicit values, so Public is 0 and is what a default-initialized value
 * holds.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.Post;

internal enum ZendaRiaPostPrivacy
{
    Public,
    Protected,
    Private
}
