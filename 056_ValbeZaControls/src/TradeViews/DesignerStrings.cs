namespace ValbeZa.Controls.TradeViews
{
    /// <summary>
    /// The names the trade panel's designer code binds to and gives its buttons.
    /// </summary>
    internal static class DesignerStrings
    {
        public static string BoundProperty() => nameof(EditTradingData.CtlTradeView.Trade);

        public static string ValidityProperty() => nameof(EditTradingData.CtlTradeView.IsValid);

        public static string OkButtonName() => "btn_OK";

        public static string OkButtonText() => "OK";

        public static string CancelButtonName() => "btn_Cancel";

        public static string CancelButtonText() => "Cancel";
    }
}
