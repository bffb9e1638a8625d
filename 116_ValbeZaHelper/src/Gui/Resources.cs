using System.IO;
using System.Linq;

namespace ValbeZa.Helper.Gui;

internal static class Resources
{
    /// <summary>
    /// The text of this assembly's embedded resource whose name ends with the given one; null when
    /// there is none.
    /// </summary>
    public static string GetResourceData(string name)
    {
        var assembly = typeof(Resources).Assembly;
        var resourceName = assembly.GetManifestResourceNames().FirstOrDefault(x => x.EndsWith(name));
        if (resourceName == null)
            return null;

        using var reader = new StreamReader(assembly.GetManifestResourceStream(resourceName));
        return reader.ReadToEnd();
    }
}
