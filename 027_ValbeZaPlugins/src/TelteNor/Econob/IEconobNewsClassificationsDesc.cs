/*
 * Names for the main and sub classification ids, as GetClassificationsDescAsync returns them.
 */
using System.Collections.Generic;

namespace ValbeZa.Plugins.TelteNor.Econob
{
    public interface IEconobNewsClassificationsDesc
    {
        IEnumerable<IEconobNewsClassificationDesc> Main { get; }

        IEnumerable<IEconobNewsClassificationDesc> Sub { get; }
    }
}
