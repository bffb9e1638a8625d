namespace ValbeZa.CommonResources {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.CommonResources.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AlroniaTaskDialogButtonOK {
            get {
                return ResourceManager.GetString("AlroniaTaskDialogButtonOK", resourceCulture);
            }
        }
        
        public static string Dark {
            get {
                return ResourceManager.GetString("Dark", resourceCulture);
            }
        }
        
        public static string Datafeed_ContractOptions_ContinuousContract {
            get {
                return ResourceManager.GetString("Datafeed_ContractOptions_ContinuousContract", resourceCulture);
            }
        }
        
        public static string Datafeed_ContractOptions_Default {
            get {
                return ResourceManager.GetString("Datafeed_ContractOptions_Default", resourceCulture);
            }
        }
        
        public static string Datafeed_ContractOptions_FrontMonth {
            get {
                return ResourceManager.GetString("Datafeed_ContractOptions_FrontMonth", resourceCulture);
            }
        }
        
        public static string General_CommissionSettings {
            get {
                return ResourceManager.GetString("General_CommissionSettings", resourceCulture);
            }
        }
        
        public static string Instrument_EditIsDisallowedDueToSomeTradingData_Message_Format {
            get {
                return ResourceManager.GetString("Instrument_EditIsDisallowedDueToSomeTradingData_Message_Format", resourceCulture);
            }
        }
        
        public static string Str_Dividends_TimeAlert_Label {
            get {
                return ResourceManager.GetString("Str_Dividends_TimeAlert_Label", resourceCulture);
            }
        }
        
        public static string Str_Dividends_TimeAlert_Label_Format {
            get {
                return ResourceManager.GetString("Str_Dividends_TimeAlert_Label_Format", resourceCulture);
            }
        }
        
        public static string Str_Earnings_TimeAlert_Label {
            get {
                return ResourceManager.GetString("Str_Earnings_TimeAlert_Label", resourceCulture);
            }
        }
        
        public static string Str_Earnings_TimeAlert_Label_Format {
            get {
                return ResourceManager.GetString("Str_Earnings_TimeAlert_Label_Format", resourceCulture);
            }
        }
        
        public static string Str_ErrorWithSource {
            get {
                return ResourceManager.GetString("Str_ErrorWithSource", resourceCulture);
            }
        }
        
        public static string Str_HandlesUtilizedErrorInfo {
            get {
                return ResourceManager.GetString("Str_HandlesUtilizedErrorInfo", resourceCulture);
            }
        }
        
        public static string Str_My_Presets {
            get {
                return ResourceManager.GetString("Str_My_Presets", resourceCulture);
            }
        }
        
        public static string Str_No_Category {
            get {
                return ResourceManager.GetString("Str_No_Category", resourceCulture);
            }
        }
        
        public static string Str_Pre_Defined {
            get {
                return ResourceManager.GetString("Str_Pre_Defined", resourceCulture);
            }
        }
        
        public static string Str_Real_OrderSize___displays_order_size_like_in_broker_platform {
            get {
                return ResourceManager.GetString("Str_Real_OrderSize___displays_order_size_like_in_broker_platform", resourceCulture);
            }
        }
        
        public static string Str_Real_Size {
            get {
                return ResourceManager.GetString("Str_Real_Size", resourceCulture);
            }
        }
        
        public static string Str_Real_Size_Column_Header {
            get {
                return ResourceManager.GetString("Str_Real_Size_Column_Header", resourceCulture);
            }
        }
        
        public static string Str_RequiredPackagesError {
            get {
                return ResourceManager.GetString("Str_RequiredPackagesError", resourceCulture);
            }
        }
        
        public static string Str_SharePost_Disclaimer {
            get {
                return ResourceManager.GetString("Str_SharePost_Disclaimer", resourceCulture);
            }
        }
        
        public static string Str_SummationColumnsHandlerBase_Total {
            get {
                return ResourceManager.GetString("Str_SummationColumnsHandlerBase_Total", resourceCulture);
            }
        }
        
        public static string Str_TradeClosed {
            get {
                return ResourceManager.GetString("Str_TradeClosed", resourceCulture);
            }
        }
        
        public static string Str_TradePending {
            get {
                return ResourceManager.GetString("Str_TradePending", resourceCulture);
            }
        }
        
        public static string Str_ZendaRia_NotAvailableAnyMore {
            get {
                return ResourceManager.GetString("Str_ZendaRia_NotAvailableAnyMore", resourceCulture);
            }
        }
        
        public static string Str_TradeRunning {
            get {
                return ResourceManager.GetString("Str_TradeRunning", resourceCulture);
            }
        }
        
        public static string Strategy_StrategyCannotBeStartedInPrePostMarket {
            get {
                return ResourceManager.GetString("Strategy_StrategyCannotBeStartedInPrePostMarket", resourceCulture);
            }
        }
    }
}
