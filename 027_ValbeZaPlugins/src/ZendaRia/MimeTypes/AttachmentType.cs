/*
 * Attachment kinds, namely document, image and video, numbered 0 to 2 in order.
 */
namespace ValbeZa.Plugins.ZendaRia.MimeTypes
{
    public enum AttachmentType
    {
        Document,
        Image,
        Video,
    }
}
