using System;
using System.Linq;
using ValbeZa.Plugins;

namespace ValmeTor.Preferences
{
    /// <summary>
    /// The escorts of a kind that the API manager lists (the escort dlls), by the names the escort manager creates
    /// them by ("Stop_ValmeTor.StopEscorts.Stop_BarByBar,1").
    /// </summary>
    internal static class EscortNames
    {
        internal static string[] Of(Type kind, string prefix)
        {
            var api = CoreInstanse.Current?.ApiManager;
            if (api == null)
                return new string[0];
            return api.Indicator.Where(t => kind.IsAssignableFrom(t) && !t.IsAbstract && t.Name.StartsWith(prefix))
                .Select(t => prefix + t.Namespace + "." + t.Name + ",1").OrderBy(n => n).ToArray();
        }
    }
}
