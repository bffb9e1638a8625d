namespace ValbeZa.TordeLin.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager => default(global::System.Resources.ResourceManager);

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get => default(global::System.Globalization.CultureInfo);
            set
            {
            }
        }

        internal static string broker_disclaimer_tordelin => default(string);

        internal static string Str_TordeLinDatafeed_DelayPlaceOrderError => default(string);

        internal static string Str_TordeLinDatafeed_HistoryError => default(string);

        internal static string Str_TordeLinDatafeedr_UnknownAccount => default(string);

        internal static string Str_SendLimitOnOpenOrder_Message => default(string);
    }
}
