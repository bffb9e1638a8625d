/*
 * Renders a template string against a data-source object and handles URL links in text.
 */
namespace ValbeZa.Plugins
{
    public interface IStringTemplater
    {
        string RenderTemplate(string template, object dataSource);
        string ConvertTextLinkToXml(string text);
        int GetLastUrlLocation(string text);
    }
}
