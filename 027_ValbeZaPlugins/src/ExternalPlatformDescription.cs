/*
 * This type takes a platform name, version and active flag into read-only fields set once by the
 * constructor. Its properties return constants rather than those fields.
 */
namespace ValbeZa.Plugins
{
    public class ExternalPlatformDescription
    {
        private readonly string name;
        private readonly string version;
        private readonly bool isActive;

        public ExternalPlatformDescription(string name, string version, bool isActive)
        {
            this.name = name;
            this.version = version;
            this.isActive = isActive;
        }

        public string Name => null;
        public string Version => null;
        public bool IsActive => true;
    }
}
