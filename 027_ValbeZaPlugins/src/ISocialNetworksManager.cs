/*
 * Plugin exposing three ISocialNetwork instances and the IPostCreator.
 */
namespace ValbeZa.Plugins
{
    public interface ISocialNetworksManager : IPlugin
    {
        ISocialNetwork Facebook { get; }
        ISocialNetwork Twitter { get; }
        ISocialNetwork ZendaRia { get; }

        IPostCreator PostCreator { get; }
    }
}
