namespace ValbeZa.Plugins.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ValbeZa.Plugins.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Account.
        /// </summary>
        internal static string Str_BacktestSettings_BacktestingCurrencyMode_Account_EnumDisplayName {
            get {
                return ResourceManager.GetString("Str_BacktestSettings_BacktestingCurrencyMode_Account_EnumDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Leave open.
        /// </summary>
        internal static string Str_BacktestingSettings_BacktestingOpenTradeAtEndHandleMode_EnumDisplayName {
            get {
                return ResourceManager.GetString("Str_BacktestingSettings_BacktestingOpenTradeAtEndHandleMode_EnumDisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Amount per unit.
        /// </summary>
        internal static string Str_CommisionSettings_AmountPerUnit_DisplayName {
            get {
                return ResourceManager.GetString("Str_CommisionSettings_AmountPerUnit_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum value.
        /// </summary>
        internal static string Str_CommisionSettings_MinimumValue_DisplayName {
            get {
                return ResourceManager.GetString("Str_CommisionSettings_MinimumValue_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} per unit, minimum {1} (requires subscription).
        /// </summary>
        internal static string Str_CommisionSettings_ToString_RequiresSubscription {
            get {
                return ResourceManager.GetString("Str_CommisionSettings_ToString_RequiresSubscription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CFD.
        /// </summary>
        internal static string Str_InstrumentTypesExtensions_CFD {
            get {
                return ResourceManager.GetString("Str_InstrumentTypesExtensions_CFD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency.
        /// </summary>
        internal static string Str_InstrumentTypesExtensions_Currency {
            get {
                return ResourceManager.GetString("Str_InstrumentTypesExtensions_Currency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Future.
        /// </summary>
        internal static string Str_InstrumentTypesExtensions_Future {
            get {
                return ResourceManager.GetString("Str_InstrumentTypesExtensions_Future", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Index.
        /// </summary>
        internal static string Str_InstrumentTypesExtensions_Index {
            get {
                return ResourceManager.GetString("Str_InstrumentTypesExtensions_Index", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Option.
        /// </summary>
        internal static string Str_InstrumentTypesExtensions_Option {
            get {
                return ResourceManager.GetString("Str_InstrumentTypesExtensions_Option", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stock.
        /// </summary>
        internal static string Str_InstrumentTypesExtensions_Stock {
            get {
                return ResourceManager.GetString("Str_InstrumentTypesExtensions_Stock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        internal static string Str_InstrumentTypesExtensions_Unknown {
            get {
                return ResourceManager.GetString("Str_InstrumentTypesExtensions_Unknown", resourceCulture);
            }
        }
    }
}
