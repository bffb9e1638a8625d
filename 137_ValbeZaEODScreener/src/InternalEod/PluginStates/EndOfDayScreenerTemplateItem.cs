/*
 * Stores a screener filter setup as a template. The internal constructor captures each parameter's
 * id and value id from a parameter set, and Apply2Parameters later writes those values back onto a
 * set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.EODScreener.InternalEod.Parameters;
using ValbeZa.Plugins;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    public sealed class EndOfDayScreenerTemplateItem : TemplateItem
    {
        [XmlAttribute]
        public bool IsPro { get; set; } = true;

        [XmlAttribute]
        public string SymbolsInput { get; set; }

        [XmlElement]
        public List<EndOfDayScreenerTemplateItemParam> Params { get; set; }

        public EndOfDayScreenerTemplateItem()
        { }

        /// <summary>
        /// Takes its snapshot from set.Parameters, with one entry per parameter in the same order.
        /// </summary>
        internal EndOfDayScreenerTemplateItem(FilterParametersSet set)
        {
            Params = set.Parameters.Select(p => new EndOfDayScreenerTemplateItemParam(p)).ToList();
        }

        internal void Apply2Parameters(FilterParametersSet set)
        {
            if (Params == null)
                return;

            foreach (var p in set.GetAllParameters())
            {
                // Entries are matched by Name against the parameter id. A parameter with no saved
                // entry keeps its current value, and if two entries share a name, the first one
                // wins.
                var f = Params.FirstOrDefault(x => x.Name == p.Id);
                if (f == null) continue;

                p.SetValueById(f.ValueId);
            }

            // Clearing Params makes a second call return at once, until the template is rebuilt or
            // loaded again.
            Params = null;
        }

        public override object Clone()
        {
            var copy = new EndOfDayScreenerTemplateItem();
            copy.IsPro = this.IsPro;
            copy.SymbolsInput = this.SymbolsInput;
            // Each param is cloned so the copy and the original can change separately; a null list
            // stays null.
            copy.Params = this.Params?.Select(p => p.Clone() as EndOfDayScreenerTemplateItemParam).ToList();
            return copy;
        }
    }
}
