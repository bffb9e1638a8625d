using System.Resources;

namespace ValmeTor.Base.StringsResourceManager
{
    /// <summary>
    /// The ValmeTor strings by their resource keys; a key whose resource isn't shipped reads as the key itself.
    /// </summary>
    public static class TEStringsResourceManager
    {
        public static string GetString(string key)
        {
            try
            {
                return ValmeTor.Platinum.Properties.Resources.ResourceManager?.GetString(key) ?? key;
            }
            catch (MissingManifestResourceException)
            {
                return key;
            }
        }
    }
}
