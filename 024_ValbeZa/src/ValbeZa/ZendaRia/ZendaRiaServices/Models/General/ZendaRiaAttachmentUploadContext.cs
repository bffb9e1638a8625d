/*
 * Names the contexts an attachment upload can target; values are implicit, so Post is 0 and is the
 * default.
 */
namespace ValbeZa.ZendaRia.ZendaRiaServices.Models.General;
internal enum ZendaRiaAttachmentUploadContext
{
    Post,
    Message,
    Comment
}
