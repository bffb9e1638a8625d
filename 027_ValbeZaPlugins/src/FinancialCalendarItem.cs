using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Holds relevant information for a Financial Calendar Entry (Symbol and currency)
    /// provides a method to save or restore this information to/from XML
    /// </summary>
    public class FinancialCalendarItem
    {
        #region Properties

        /// <summary>
        /// Currency property for a financial calendar entry
        /// </summary>
        public Currencies Currency { get; set; }

        /// <summary>
        /// List of Symbol entries for a financial calendar
        /// </summary>
        public List<string> Symbols { get; set; }

        #endregion Properties

        #region Methods



        /// <summary>
        /// save current settings to a XML document
        /// </summary>
        /// <param name="doc">document father object</param>
        /// <param name="node">XML node to add to</param>
        public void Save(XmlDocument doc, XmlNode node)
        {
            // Writes one Item element under node, with Currency as an attribute and the symbols as
            // comma-joined text in a symbolList child.
            var typeElement = doc.CreateElement("Item");
            node.AppendChild(typeElement);

            XmlAttribute attr;

            attr = doc.CreateAttribute("Currency");
            // Stored as the enum name so Restore can parse it back with Enum.Parse.
            attr.Value = Currency.ToString();
            typeElement.Attributes.Append(attr);


            //filter all empty string from symbol list
            Symbols = Symbols.Where(x => !x.Equals(String.Empty)).ToList();

            // Example: Symbols ["EURUSD", "", "GBPUSD"] is saved as "EURUSD,GBPUSD". Save also
            // replaces Symbols with the filtered list, so calling it changes the object.
            var symbolListStr = String.Join(",", Symbols);

            XmlElement symbolList = doc.CreateElement("symbolList");
            var symbolNode = doc.CreateNode(XmlNodeType.Text, "symbolList", "");
            symbolNode.Value = symbolListStr;
            symbolList.AppendChild(symbolNode);
            typeElement.AppendChild(symbolList);
        }

        /// <summary>
        /// Restore saved settings from a XML Node
        /// </summary>
        public void Restore(XmlNode node)
        {
            // Parsing ignores case; an unknown currency name makes Enum.Parse throw.
            Currency =
                (Currencies)Enum.Parse(typeof (Currencies), XmlTools.ReadAttributeString(node, "Currency"), true);

            var symbolList = XmlTools.ReadChildNodeString(node, "symbolList");


            var symbolsArr = symbolList.Split(',');

            // Splitting and trimming restores the list, e.g. " EURUSD, ,GBPUSD" gives ["EURUSD",
            // "GBPUSD"].
            Symbols = symbolsArr.Select(s => s.Trim()).Where(x => !x.Equals(String.Empty)).ToList();
        }

        #endregion
    }
}
