namespace ValbeZa.TradingGui.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.TradingGui.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        public static string TradingGUI_TotalRowName {
            get {
                return ResourceManager.GetString("TradingGUI_TotalRowName", resourceCulture);
            }
        }
            
        public static string CtlOrderManager_AssignTimeFrameError {
            get {
                return ResourceManager.GetString("CtlOrderManager_AssignTimeFrameError", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_ForceRemovePendingCancel {
            get {
                return ResourceManager.GetString("CtlOrderManager_ForceRemovePendingCancel", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg10 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg10", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg11 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg11", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg12 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg12", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg13 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg13", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg14 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg14", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg15 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg15", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg16 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg16", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg17 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg17", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg18 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg18", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg19 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg19", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg20 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg20", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg21 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg21", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg22 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg22", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg23 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg23", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg24 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg24", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg25 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg25", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg26 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg26", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg27 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg27", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg29 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg29", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg30 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg30", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg31 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg31", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg32 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg32", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg33 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg33", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg34 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg34", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg4 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg4", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg5 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg5", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg6 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg6", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg7 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg7", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg8 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg8", resourceCulture);
            }
        }
        
        public static string CtlOrderManager_msg9 {
            get {
                return ResourceManager.GetString("CtlOrderManager_msg9", resourceCulture);
            }
        }
        
        public static string CtlTrades_AssignTimeFrame {
            get {
                return ResourceManager.GetString("CtlTrades_AssignTimeFrame", resourceCulture);
            }
        }
        
        public static string CtlTrades_CloseConfirmation {
            get {
                return ResourceManager.GetString("CtlTrades_CloseConfirmation", resourceCulture);
            }
        }
        
        public static string CtlTrades_DeleteSnapshotAsk {
            get {
                return ResourceManager.GetString("CtlTrades_DeleteSnapshotAsk", resourceCulture);
            }
        }
        
        public static string CtlTrading_Invalid_Limit_Price_Value {
            get {
                return ResourceManager.GetString("CtlTrading_Invalid_Limit_Price_Value", resourceCulture);
            }
        }
        
        public static string CtlTrading_Invalid_Stop_Price_Value {
            get {
                return ResourceManager.GetString("CtlTrading_Invalid_Stop_Price_Value", resourceCulture);
            }
        }
        
        public static string Str_CtlExecutions_CmdReplaceInstrumentList_Text {
            get {
                return ResourceManager.GetString("Str_CtlExecutions_CmdReplaceInstrumentList_Text", resourceCulture);
            }
        }
        
        public static string Str_CtlLeftOverTrades_CloseSubAccountTrades {
            get {
                return ResourceManager.GetString("Str_CtlLeftOverTrades_CloseSubAccountTrades", resourceCulture);
            }
        }
        
        public static string Str_CtlOrderManager_CancelOrderForceConfirmation {
            get {
                return ResourceManager.GetString("Str_CtlOrderManager_CancelOrderForceConfirmation", resourceCulture);
            }
        }
        
        public static string Str_CtlOrderManager_CmdReplaceInstrumentList_Text {
            get {
                return ResourceManager.GetString("Str_CtlOrderManager_CmdReplaceInstrumentList_Text", resourceCulture);
            }
        }
        
        public static string Str_CtlSelectActiveAccount_MarketsOnly {
            get {
                return ResourceManager.GetString("Str_CtlSelectActiveAccount_MarketsOnly", resourceCulture);
            }
        }
        
        public static string Str_CtlTradeStates_CmdReplaceInstrumentList_Text {
            get {
                return ResourceManager.GetString("Str_CtlTradeStates_CmdReplaceInstrumentList_Text", resourceCulture);
            }
        }
        
        public static string Str_CtlTradeStates_OpenTradeStateUrl {
            get {
                return ResourceManager.GetString("Str_CtlTradeStates_OpenTradeStateUrl", resourceCulture);
            }
        }
        
        public static string Str_CtlTrades_StrategyTimeFrame {
            get {
                return ResourceManager.GetString("Str_CtlTrades_StrategyTimeFrame", resourceCulture);
            }
        }
        
        public static string Str_CtlTrading_DefaultFAProfile {
            get {
                return ResourceManager.GetString("Str_CtlTrading_DefaultFAProfile", resourceCulture);
            }
        }
        
        public static string TradingGui_msg1 {
            get {
                return ResourceManager.GetString("TradingGui_msg1", resourceCulture);
            }
        }
        
        public static string TradingGui_msg2 {
            get {
                return ResourceManager.GetString("TradingGui_msg2", resourceCulture);
            }
        }
        
        public static string TradingGui_msg3 {
            get {
                return ResourceManager.GetString("TradingGui_msg3", resourceCulture);
            }
        }
        
        public static string TradingGui_msg4 {
            get {
                return ResourceManager.GetString("TradingGui_msg4", resourceCulture);
            }
        }
        
        public static string TradingGui_msg5 {
            get {
                return ResourceManager.GetString("TradingGui_msg5", resourceCulture);
            }
        }
        
        public static string TradingGui_msg6 {
            get {
                return ResourceManager.GetString("TradingGui_msg6", resourceCulture);
            }
        }
            internal static string TradingGui_OpenOrdersOnClose {
            get {
                return ResourceManager.GetString("TradingGui_OpenOrdersOnClose", resourceCulture);
            }
        }
    }
}
