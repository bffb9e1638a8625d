/*
 * Gives a DataWrapper over a list of ZendaRiaSharedSignal its own named type; it adds no members.
 */
using System.Collections.Generic;
using ValbeZa.ZendaRia.ZendaRiaServices.Models.Signals;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using ValbeZa.Plugins.Json;
using Wrappers;

namespace Signals
{
    internal class SharedSignalList : DataWrapper<List<ZendaRiaSharedSignal>>
    {
    }
}
