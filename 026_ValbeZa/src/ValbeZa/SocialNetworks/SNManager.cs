using ValbeZa.Plugins;
using ValbeZa.Plugins.Features;
using ValbeZa.SocialNetworks;
using ValbeZa.ZendaRia;
using SocialNetworking;
using System;
namespace ValbeZa.SocialNetworks
{
    /// <summary>
    /// Client interface to social networks
    /// </summary>
    public class SnManager : PluginBaseImpl, ISocialNetworksManager
    {
        /// <summary>
        /// The plugin identity returned by Id; changing it makes the host see a different plugin.
        /// </summary>
        internal readonly Guid pluginId = new Guid("efcaaf1b-a426-4fc3-9965-99222a1956f6");

        private ISocialNetworkClient facebookClient;
        private ISocialNetworkClient twitterClient;
        private ISocialNetworkClient zendaRiaClient;
        private IPostCreator postCreator;

        public override Guid Id => pluginId;
        public override string Name => "SocialNetworksManager";
        /// <summary>
        /// The description is read from the obfuscator's string class, which stands nowhere.
        /// </summary>
        public override string Description => null;

        /// <summary>
        /// These expose the client fields; only the community's is created (no Twitter or Facebook network
        /// class stands in the code).
        /// </summary>
        public ISocialNetwork Facebook => facebookClient;
        public ISocialNetwork Twitter => twitterClient;
        public ISocialNetwork ZendaRia => zendaRiaClient;
        public IPostCreator PostCreator => postCreator;

        public SnManager()
        {
        }


        /// <summary>
        /// Returns null rather than an empty array, so callers must handle null.
        /// </summary>
        public override IFeature[] GetRequiredFeatures()
        {
            return null;
        }

        public override void Init(ICore core)
        {
            base.Init(core);
            postCreator = new PostCreator(core);
            zendaRiaClient = new ZendaRiaSocial.ZendaRiaProvider(core);
        }

        public override void Unload()
        {

        }

    }
}
