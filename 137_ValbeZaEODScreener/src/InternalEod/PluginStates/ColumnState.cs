/*
 * Holds one column's position, name and checked flag as XML attributes, so a list of these can be
 * saved inside a columns template.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.EODScreener.InternalEod.PluginStates
{
    [Serializable]
    public class ColumnState
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; a column created this way starts
        /// checked.
        /// </summary>
        public ColumnState() { }

        public ColumnState(int index, string name, bool isChecked)
        {
            Index = index;
            Name = name;
            IsChecked = isChecked;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool IsChecked { get; set; } = true;

        [XmlAttribute]
        public int Index { get; set; }
    }
}
