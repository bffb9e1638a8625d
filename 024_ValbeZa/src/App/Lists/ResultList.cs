/*
 * Declares a sealed collection of ResultItem entries that adds nothing to ItemCollection.
 */
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace App.Lists
{
    internal sealed class ResultList : ItemCollection<ResultItem> { }
}
