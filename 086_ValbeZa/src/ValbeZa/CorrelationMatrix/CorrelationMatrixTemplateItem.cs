/*
 * A template item that adds a tooltip flag and a list of colour levels. Clone returns a deep copy
 * of it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.CorrelationMatrix
{
    [System.Serializable]
    public class CorrelationMatrixTemplateItem : TemplateItem
    {
        [XmlAttribute]
        public bool ShowToolTip { get; set; } = true;

        [XmlElement]
        public List<CorrelationMatrixColorLevel> ColorLevels { get; set; }

        public override object Clone()
        {
            // MemberwiseClone leaves both items sharing one ColorLevels list. The list is replaced
            // with per-element clones so that editing the copy's levels leaves the original
            // unchanged, and a null list stays null.
            var item = (CorrelationMatrixTemplateItem) MemberwiseClone();

            if (ColorLevels != null)
                item.ColorLevels = ColorLevels.Select(x => (CorrelationMatrixColorLevel) x.Clone()).ToList();

            return item;
        }
    }
}
