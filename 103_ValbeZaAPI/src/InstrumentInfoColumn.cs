/*
 * Declares a sealed column type that exposes an InstrumentProperty choice to the property grid and
 * to XML. It also has init and dispose overrides and an instrument-changed handler, none of which
 * add work of their own.
 */
using System.Windows.Forms;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System.Xml.Serialization;
using System.ComponentModel;
using ValbeZa.API.Properties;

namespace ValbeZa.API
{
    [DescriptionLocalized(nameof(Resources.Str_InstrumentInfoColumn_Description), typeof(Resources))]
    public sealed class InstrumentInfoColumn : SimplyStandartColumnBase
    {
        private InstrumentProperty property;
        /// <summary>
        /// Reads return the private property field, which nothing here assigns, so it keeps its
        /// default value. Writes are dropped, so a value loaded from XML or picked in the grid is
        /// not kept.
        /// </summary>
        [DisplayNameLocalized(nameof(Resources.Str_Column_InstrumentProperty_DisplayName), typeof(Resources))]
        [DescriptionLocalized(nameof(Resources.Str_Column_InstrumentProperty_Description), typeof(Resources))]
        [XmlAttribute]
        [CategoryGeneral]
        [Browsable(true)]
        public InstrumentProperty InstrumentProperty
        {
            get
            {
                return property;
            }
            set
            {
            }
        }

        protected override void OnInit()
        {
        }

        protected override void OnDispose()
        {
        }

        void ctlRunningStrategies_OnInstrumentChanged(object sender, InstrumentChangedEventArgs e)
        {
        }


        public override string DisplayName => null;
    }
}
