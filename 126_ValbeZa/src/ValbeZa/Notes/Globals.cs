using System.Resources;

namespace ValbeZa.Notes
{
    /// <summary>
    /// The notes plug-in's strings (Resources.resx).
    /// </summary>
    internal static class Globals
    {
        public static readonly ResourceManager RM = new ResourceManager("ValbeZa.Notes.Resources", typeof(Globals).Assembly);
    }
}
