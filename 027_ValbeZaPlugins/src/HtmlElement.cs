namespace ValbeZa.Plugins
{
    /// <summary>
    /// An element of the page a browser component shows.
    /// </summary>
    public class HtmlElement
    {
    }
}
