using System.Globalization;
using System.Resources;

namespace ValbeZa.RalvoZa.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                return null;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return null;
            }
            set {
            }
        }
        
        internal static string Datafeed_Disclaimer_AF {
            get {
                return null;
            }
        }
        
        internal static string Datafeed_Disclaimer_TC {
            get {
                return null;
            }
        }
        
        internal static string Str_RalvoZa_CouldNotConnect {
            get {
                return null;
            }
        }
        
        internal static string Str_RalvoZa_ServerAddressEmpty {
            get {
                return null;
            }
        }
        
        internal static string Str_AuthTokenGenerator_KeyIsEmpty {
            get {
                return null;
            }
        }
        
        internal static string Str_CtlRalvoZaParameters_TraderChallengeWelcomeText {
            get {
                return null;
            }
        }
        
        internal static string Str_FeedAccountNameFormat {
            get {
                return null;
            }
        }
        
        internal static string Str_PaperTradingAccount {
            get {
                return null;
            }
        }
        
        internal static string Str_TraderChallenge_BrokerAddressIsEmpty {
            get {
                return null;
            }
        }
        
        internal static string Str_TraderChallenge_InvalidTCAccount {
            get {
                return null;
            }
        }
        
        internal static string Str_TraderChallenge_InvalidTYAcount {
            get {
                return null;
            }
        }
        
        internal static string Str_TY_account_ShouldHaveEmail {
            get {
                return null;
            }
        }
        
        internal static string Str_UserAreNotLoggedIntoTY {
            get {
                return null;
            }
        }
    }
}
