/*
 * The settable id and URL of a post that a document is placed in.
 */
namespace ValbeZa.Plugins.ZendaRia.Models
{
    public interface IZendaRiaSharedPostPlace
    {
        long Id { get; set; }
        string Url { get; set; }
    }
}
