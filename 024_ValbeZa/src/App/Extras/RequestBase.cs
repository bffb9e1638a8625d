/*
 * Declares a sealed model that derives from ModelBase and adds no members.
 */
using ValbeZa.Plugins.Json;
using ValbeZa.Plugins.ZendaRia.Models;
using Newtonsoft.Json;

namespace App.Extras
{
    internal sealed class RequestBase : ModelBase { }
}
