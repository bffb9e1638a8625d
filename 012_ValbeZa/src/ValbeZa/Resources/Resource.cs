using System.Resources;

namespace ValbeZa.Resources
{
    /// <summary>
    /// The plug-in's strings (Resource.resx), reached through ResManager.
    /// </summary>
    internal static class Resource
    {
        private sealed class Manager : ResourceManager, IValbeZaesourceManager
        {
            public Manager() : base("ValbeZa.Resources.Resource", typeof(Resource).Assembly)
            {
            }
        }

        public static readonly ResourceManager ResManager = new Manager();
    }
}
