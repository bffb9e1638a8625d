/*
 * Declares a sealed column type on SimplyStandartColumnBase with one user-editable flag,
 * MarketTimeOnly. It overrides the base hooks for bar requirements, init, level-1 updates and
 * calculation, and none of these overrides add work of their own. DisplayName yields null.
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
    [DescriptionLocalized(nameof(Resources.Str_DateColumn_Description), typeof(Resources))]
    public sealed class DateColumn : SimplyStandartColumnBase
    {
        private bool _marketTimeOnly;
        /// <summary>
        /// Reads always yield true and writes leave _marketTimeOnly untouched, so both the property
        /// grid and an XML round trip show true whatever was assigned.
        /// </summary>
        [DescriptionLocalized(nameof(Resources.Str_Column_UpdateInMarketHoursOnly_Description), typeof(Resources))]
        [DisplayNameLocalized(nameof(Resources.Str_Column_UpdateInMarketHoursOnly_DisplayName), typeof(Resources))]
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

        public DateColumn()
        {
        }

        protected override void OnBarsRequirements()
        {
        }

        protected override void OnInit()
        {
        }

        protected override void OnLevel1(Level1Args e)
        {
        }

        protected override void OnCalculate()
        {
        }

        private static string FormatDate(DateTime date)
        {
            return null;
        }

        public override string DisplayName => null;
    }
}
