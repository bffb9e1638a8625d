/*
 * Captures a filter set as a template, its symbols plus each parameter's name and value, and
 * writes it back. Apply2Parameters matches parameters by name, so order does not matter.
 */
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using ValbeZa.Plugins;
using ValbeZa.EODScreener.FV.Parameters;

namespace ValbeZa.EODScreener.FV.PluginStates
{
    public class FinVizTemplateItem : TemplateItem
    {
        private string _symbols;
        private List<FinVizTemplateItemParam> _params;

        [XmlAttribute]
        public string Symbols
        {
            get { return _symbols; }
            set { _symbols = value; }
        }

        [XmlElement]
        public List<FinVizTemplateItemParam> Params
        {
            get { return _params; }
            set { _params = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public FinVizTemplateItem()
        {
        }

        /// <summary>
        /// Takes the set's symbols and the value of each of its parameters.
        /// </summary>
        internal FinVizTemplateItem(FilterParametersSet set)
        {
            Symbols = set.Symbols;
            Params = set.GetAllParameters().Select(p => new FinVizTemplateItemParam(p)).ToList();
        }

        internal void Apply2Parameters(FilterParametersSet set)
        {
            // A null Symbols leaves the set's symbols as they are.
            if (Symbols != null)
                set.Apply2Parameters(Symbols);

            // Null Params counts as empty; names the set lacks are skipped, so a template naming a
            // parameter the set does not have still applies.
            foreach (var p in Params ?? Enumerable.Empty<FinVizTemplateItemParam>())
            {
                var par = set.GetParameter(p.Name);

                if (par != null)
                    par.Value = p.Value;
            }
        }

        public override object Clone()
        {
            // The copy is shallow: it shares the same Params list with the original.
            return MemberwiseClone();
        }
    }
}
