namespace ValbeZa.API
{
    using ValbeZa.API.Properties;
    using System.Windows.Forms;
    
    public sealed class PortfolioBuySellColumn : PortfolioBaseColumn
    {
        /// <summary>
        /// Stored values, not display text, so they must stay untranslated for saved data to match.
        /// </summary>
        public const string BuyValue = "Buy"; // Do not Translate
        public const string SellValue = "Sell"; // Do not Translate
    }
}
