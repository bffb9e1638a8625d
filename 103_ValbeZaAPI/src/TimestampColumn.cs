/*
 * Declares a sealed column type with two settings, MarketTimeOnly and DisplayFormat, that are
 * shown in the property grid and written as XML attributes. Its overrides for init and level-1
 * updates add no work of their own. GetFormattedValue yields null for any input, and so does
 * DisplayName.
 */
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValbeZa.API
{
    [DescriptionLocalized(nameof(Resources.Str_TimestampColumn_Description), typeof(Resources))]
    public sealed class TimestampColumn : SimplyStandartColumnBase
    {
        private bool marketTimeOnly;
        /// <summary>
        /// As in the date column, reads always return true and writes are dropped, so
        /// marketTimeOnly is never read.
        /// </summary>
        [DisplayNameLocalized(nameof(Resources.Str_Column_UpdateInMarketHoursOnly_DisplayName), typeof(Resources))]
        [DescriptionLocalized(nameof(Resources.Str_Column_UpdateInMarketHoursOnly_Description), typeof(Resources))]
        [XmlAttribute]
        [CategoryGeneral]
        [Browsable(true)]
        public bool MarketTimeOnly
        {
            get
            {
                return true;
            }
            set
            {
            }
        }


        private TimestampColumnDisplayFormat displayFormat;
        /// <summary>
        /// Reads return displayFormat and writes leave it unchanged, so a value loaded from XML or
        /// picked in the grid does not change what is reported.
        /// </summary>
        [DisplayNameLocalized(nameof(Resources.Str_Column_DisplayFormat_DisplayName), typeof(Resources))]
        [DescriptionLocalized(nameof(Resources.Str_Column_DisplayFormat_Description), typeof(Resources))]
        [XmlAttribute]
        [CategoryGeneral]
        [Browsable(true)]
        public TimestampColumnDisplayFormat DisplayFormat
        {
            get
            {
                return displayFormat;
            }
            set
            {
            }
        }


        public TimestampColumn()
        {
            // Has no effect because the setter ignores it; the column does not start with Long
            // unless that is the enum default.
            DisplayFormat = TimestampColumnDisplayFormat.Long;
        }

        protected override void OnInit()
        {
        }

        protected override void OnLevel1(Level1Args e)
        {
        }

        private string GetFormattedValue(DateTime input)
        {
            return null;
        }

        public override string DisplayName => null;
    }
}
