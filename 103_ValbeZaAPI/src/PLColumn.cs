/*
 * Declares a sealed, sign-highlighted column type with two XML-serialized settings, the underlying
 * filter and the calculation type, plus a Decimals override shown in the property grid. Its
 * handlers for strategy removal, trade changes and account changes, and its menu helpers, do
 * nothing here. Its lookups return fixed values: GetTotalPL yields 0, GetStrategy yields null, and
 * both filter methods yield true. Clone returns null.
 */
using ValbeZa.API.Properties;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ValbeZa.API
{
    [DescriptionLocalized(nameof(Resources.Str_PLColumn_Description), typeof(Resources))]
    public sealed class PLColumn : SimplyStandartColumnBase
    {
        UnderlyingOptionsType underlyingType;
        /// <summary>
        /// XmlElement writes this as a child element, and XmlSerializer leaves the element out when
        /// the value matches the DefaultValue of All. The getter returns the field and the setter
        /// discards input, so the field keeps its default, which equals All only if All is the
        /// enum's zero member.
        /// </summary>
        [XmlElement]
        [RefreshDisplay]
        [DefaultValue(UnderlyingOptionsType.All)]
        [DisplayNameLocalized(nameof(Resources.Str_Column_UnderlyingOptionsType_DisplayName), typeof(Resources))]
        [DescriptionLocalized(nameof(Resources.Str_Column_UnderlyingOptionsType_Description), typeof(Resources))]
        [Browsable(true)]
        public UnderlyingOptionsType UnderlyingType
        {
            get
            {
                return underlyingType;
            }
            set
            {
            }
        }

        PlCalculationType cType;
        /// <summary>
        /// Follows the same pattern as UnderlyingType, with Amount as the declared default. Unlike
        /// that setting, it has no localized display name or description.
        /// </summary>
        [XmlElement]
        [RefreshDisplay]
        [DefaultValue(PlCalculationType.Amount)]
        [Browsable(true)]
        public PlCalculationType CalculationType
        {
            get
            {
                return cType;
            }

            set
            {
            }
        }

        public PLColumn() { }

        /// <summary>
        /// Always reports zero decimals and discards assignments, so a decimals value loaded from
        /// settings or typed into the grid does not change what is reported.
        /// </summary>
        [Browsable(true)]
        public override int Decimals
        {
            get
            {
                return 0;
            }
            set
            {
                
            }
        }

        protected override void OnInit()
        {
        }

        public override object Clone()
        {
            return null;
        }

        void RegisterEvents()
        {
        }

        void Instance_OnRunningStrategyRemoved(object sender, RunningStrategyEventArgs e)
        {
        }

        protected override void OnDispose()
        {
        }

        private void TradingOrder_TradeChanged(object sender, TradeEventArgs e)
        {
        }

        private void TradingOrder_TradeRemoved(object sender, TradeEventArgs e)
        {
        }

        bool FilterTradesForOptionsComponents(IInstrument instrument)
        {
            return true;
        }

        void AccountChanged(object sender, AccountChangedEventArgs e)
        {
        }

        void OnAccountTradesChanged(object sender, TradingDatafeedChangedEventArgs e)
        {
        }

        void AddMenuItem(IAccount acc, ITradingTrade trade)
        {
        }

        void RemoveMenuItem(IAccount acc, ITradingTrade trade)
        {
        }

        void TradeChanged(IAccount acc, ITradingTrade trade)
        {
        }

        double GetTotalPL(ITradingTrade t, List<IRunningStrategy> tempRunningStrategies)
        {
            return 0;
        }

        IStrategy GetStrategy(ITradingTrade trade, IReadOnlyList<IRunningStrategy> tempRunningStrategies)
        {
            return null;
        }

        public override ColumnValueHighlightType HighlightType => ColumnValueHighlightType.Sign;

        public override string DisplayName => null;

        void CloseAllPl()
        {
        }

        bool ShowInstrument(ITradingTrade t)
        {
            return true;
        }
    }
}
