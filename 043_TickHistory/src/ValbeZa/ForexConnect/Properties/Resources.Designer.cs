using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace ValbeZa.ForexConnect.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ValbeZa.ForexConnect.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string broker_disclaimer_fxcm
        {
            get
            {
                return ResourceManager.GetString("broker_disclaimer_fxcm", resourceCulture);
            }
        }

        internal static string CtlForexConnectParams_ClearHistoryConfirmation
        {
            get
            {
                return ResourceManager.GetString("CtlForexConnectParams_ClearHistoryConfirmation", resourceCulture);
            }
        }

        internal static string ForexConnectDatafeed_PasswordNotSpecified
        {
            get
            {
                return ResourceManager.GetString("ForexConnectDatafeed_PasswordNotSpecified", resourceCulture);
            }
        }

        internal static string ForexConnectDatafeed_StopLimitOrdersAreNotSupported
        {
            get
            {
                return ResourceManager.GetString("ForexConnectDatafeed_StopLimitOrdersAreNotSupported", resourceCulture);
            }
        }

        internal static string ForexConnectDatafeed_UserNameNotSpecified
        {
            get
            {
                return ResourceManager.GetString("ForexConnectDatafeed_UserNameNotSpecified", resourceCulture);
            }
        }

        internal static string Str_CtlForexConnectParams_Disclaimer
        {
            get
            {
                return ResourceManager.GetString("Str_CtlForexConnectParams_Disclaimer", resourceCulture);
            }
        }

        internal static string Str_CtlForexConnectParams_ShowFinishDisclaimer_Message
        {
            get
            {
                return ResourceManager.GetString("Str_CtlForexConnectParams_ShowFinishDisclaimer_Message", resourceCulture);
            }
        }

        internal static string Str_CtlFXCMWaiveCcy_EmailBody
        {
            get
            {
                return ResourceManager.GetString("Str_CtlFXCMWaiveCcy_EmailBody", resourceCulture);
            }
        }

        internal static string Str_CtlFXCMWaiveCcy_EmailSubject
        {
            get
            {
                return ResourceManager.GetString("Str_CtlFXCMWaiveCcy_EmailSubject", resourceCulture);
            }
        }

        internal static string Str_ErrorOccuredForOrderCheckYourBalance
        {
            get
            {
                return ResourceManager.GetString("Str_ErrorOccuredForOrderCheckYourBalance", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_CreateOCOGroupFailed
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_CreateOCOGroupFailed", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_HedgeAccountsAreNotAllowed
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_HedgeAccountsAreNotAllowed", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_InstrumentCannotBeTraded
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_InstrumentCannotBeTraded", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_MappedSymbolNotFound
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_MappedSymbolNotFound", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_OfferNotFound
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_OfferNotFound", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_OperationNotAllowed
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_OperationNotAllowed", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_OrderIgnoredDueToUnsupportedOrderType
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_OrderIgnoredDueToUnsupportedOrderType", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_ProcessHistoricalRequestFail
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_ProcessHistoricalRequestFail", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_ProcessLastQuoteFailed
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_ProcessLastQuoteFailed", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_RemoveFromGroupFailed
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_RemoveFromGroupFailed", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_ReplaceOrderError
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_ReplaceOrderError", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_SubmitOrderError
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_SubmitOrderError", resourceCulture);
            }
        }

        internal static string Str_ForexConnectDatafeed_UnableToFindInstrumentByOfferId
        {
            get
            {
                return ResourceManager.GetString("Str_ForexConnectDatafeed_UnableToFindInstrumentByOfferId", resourceCulture);
            }
        }

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;
    }
}
