using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API.Properties;
using ValbeZa.API.ScanningEscort.Popups;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// XmlSerializer can only write and read a ScanLexem subclass listed here. A new lexem type
    /// must be added to this list, or serializing an expression that contains it fails.
    /// </summary>
    [XmlInclude(typeof(ScanLexemCalculation))]
    [XmlInclude(typeof(ScanLexemSimpleCalculation))]
    [XmlInclude(typeof(ScanLexemInstrumentList))]
    [XmlInclude(typeof(ScanLexemCondition))]
    [XmlInclude(typeof(ScanLexemOperation))]
    [XmlInclude(typeof(ScanLexemArifmeticOperation))]
    [XmlInclude(typeof(ScanLexemCloseBracket))]
    [XmlInclude(typeof(ScanLexemEol))]
    [XmlInclude(typeof(ScanLexemCrossOperation))]
    [XmlInclude(typeof(ScanLexemScriptedCondition))]
    [XmlInclude(typeof(ScanLexemOpenBracket))]
    [XmlInclude(typeof(ScanLexemIndicator))]
    [XmlInclude(typeof(ScanLexemScan))]
    [XmlInclude(typeof(ScanLexemSerie))]
    [XmlInclude(typeof(ScanLexemValue))]
    [Serializable]
    public abstract class ScanLexem : ICloneable
    {
        /// <summary>
        /// Clone must return a separate copy, so that editing one expression never changes a lexem
        /// in another.
        /// </summary>
        public abstract object Clone();

        /// <summary>
        /// The lexem's text as an editor shows it; saved lines are read back from it.
        /// </summary>
        public string StringRepresentation { get; set; }

        /// <summary>
        /// The tools that can stand in the lexem's place; the one whose text is the lexem's is its tool.
        /// </summary>
        [XmlIgnore]
        internal List<ScanTool> SideTools { get; } = new List<ScanTool>();

        /// <summary>
        /// Does nothing by default, so a lexem with no checks of its own always passes. Subclasses
        /// override it to check their settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Verify()
        {
        }
    }
}
