using System;
using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// A lexem known only by its text (a line of the advanced tools view); its tool is read from the text.
    /// </summary>
    [Serializable]
    public sealed class ScanLexemString : ScanLexem
    {
        /// <summary>
        /// What the line is, as the view's description column shows it.
        /// </summary>
        [XmlIgnore]
        public string DeveloperDescription { get; set; }

        public override object Clone()
        {
            return new ScanLexemString { DeveloperDescription = DeveloperDescription, StringRepresentation = StringRepresentation };
        }
    }
}
