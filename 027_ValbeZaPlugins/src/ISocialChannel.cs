/*
 * One posting destination: its channel identifier, display name and an untyped Tag object.
 */
namespace ValbeZa.Plugins
{
    public interface ISocialChannel
    {
        string Channel { get; }
        string DisplayName { get; }
        object Tag { get; }
    }
}
