using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace ValbeZa.MetnorneTix5.Properties
{
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [DebuggerNonUserCode]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
          resourceMan = new ResourceManager(typeof (Resources));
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

    internal static string broker_disclaimer_mt5
    {
      get
      {
        return ResourceManager.GetString("broker_disclaimer_mt5", resourceCulture);
      }
    }

    internal static string Str_Cannot_process_execution_for___0____Instrument_is_null_
    {
      get
      {
        return ResourceManager.GetString("Str_Cannot_process_execution_for___0____Instrument_is_null_", resourceCulture);
      }
    }

    internal static string Str_Cannot_process_order_for___0____Instrument_is_null_
    {
      get
      {
        return ResourceManager.GetString("Str_Cannot_process_order_for___0____Instrument_is_null_", resourceCulture);
      }
    }

    internal static string Str_Cannot_retrieve_closed_orders_
    {
      get
      {
        return ResourceManager.GetString("Str_Cannot_retrieve_closed_orders_", resourceCulture);
      }
    }

    internal static string Str_Close_MetnorneTix_Required
    {
      get
      {
        return ResourceManager.GetString("Str_Close_MetnorneTix_Required", resourceCulture);
      }
    }

    internal static string Str_Connection_to_service_failed__Reason__Account_changed_
    {
      get
      {
        return ResourceManager.GetString("Str_Connection_to_service_failed__Reason__Account_changed_", resourceCulture);
      }
    }

    internal static string Str_Connection_to_service_failed__Reason__Failed_to_init_expert_
    {
      get
      {
        return ResourceManager.GetString("Str_Connection_to_service_failed__Reason__Failed_to_init_expert_", resourceCulture);
      }
    }

    internal static string Str_Connection_to_service_failed__Reason__Terminal_was_closed_
    {
      get
      {
        return ResourceManager.GetString("Str_Connection_to_service_failed__Reason__Terminal_was_closed_", resourceCulture);
      }
    }

    internal static string Str_Could_Not_Retrieve_AccountInfo
    {
      get
      {
        return ResourceManager.GetString("Str_Could_Not_Retrieve_AccountInfo", resourceCulture);
      }
    }

    internal static string Str_EmailNonHedgedRequestBody
    {
      get
      {
        return ResourceManager.GetString("Str_EmailNonHedgedRequestBody", resourceCulture);
      }
    }

    internal static string Str_EmailNonHedgedRequestFooter
    {
      get
      {
        return ResourceManager.GetString("Str_EmailNonHedgedRequestFooter", resourceCulture);
      }
    }

    internal static string Str_EmailNonHedgedRequestTitle
    {
      get
      {
        return ResourceManager.GetString("Str_EmailNonHedgedRequestTitle", resourceCulture);
      }
    }

    internal static string Str_EmailNonHedgedRequestTopic
    {
      get
      {
        return ResourceManager.GetString("Str_EmailNonHedgedRequestTopic", resourceCulture);
      }
    }

    internal static string Str_EnsureAllTerminalsAreClosed
    {
      get
      {
        return ResourceManager.GetString("Str_EnsureAllTerminalsAreClosed", resourceCulture);
      }
    }

    internal static string Str_Expert_For_Instrument_Remove_Failed
    {
      get
      {
        return ResourceManager.GetString("Str_Expert_For_Instrument_Remove_Failed", resourceCulture);
      }
    }

    internal static string Str_Expert_For_Instrument_Was_Not_Added
    {
      get
      {
        return ResourceManager.GetString("Str_Expert_For_Instrument_Was_Not_Added", resourceCulture);
      }
    }

    internal static string Str_Expert_Unexpectedly_Removed
    {
      get
      {
        return ResourceManager.GetString("Str_Expert_Unexpectedly_Removed", resourceCulture);
      }
    }

    internal static string Str_Failed_To_Get_History
    {
      get
      {
        return ResourceManager.GetString("Str_Failed_To_Get_History", resourceCulture);
      }
    }

    internal static string Str_Hedged_Account_Is_Not_Supported
    {
      get
      {
        return ResourceManager.GetString("Str_Hedged_Account_Is_Not_Supported", resourceCulture);
      }
    }

    internal static string Str_Inconsistent_Account_Login
    {
      get
      {
        return ResourceManager.GetString("Str_Inconsistent_Account_Login", resourceCulture);
      }
    }

    internal static string Str_Inconsistent_Accounts
    {
      get
      {
        return ResourceManager.GetString("Str_Inconsistent_Accounts", resourceCulture);
      }
    }

    internal static string Str_MetnorneTix5_Is_Not_Installed
    {
      get
      {
        return ResourceManager.GetString("Str_MetnorneTix5_Is_Not_Installed", resourceCulture);
      }
    }

    internal static string Str_MT5ConnectParamsControl_TelteNorPort_IsInvalid
    {
      get
      {
        return ResourceManager.GetString("Str_MT5ConnectParamsControl_TelteNorPort_IsInvalid", resourceCulture);
      }
    }

    internal static string Str_MT5ConnectParamsControl_ChooseInstallLocation
    {
      get
      {
        return ResourceManager.GetString("Str_MT5ConnectParamsControl_ChooseInstallLocation", resourceCulture);
      }
    }

    internal static string Str_MT5ConnectParamsControl_ChooseValidPath
    {
      get
      {
        return ResourceManager.GetString("Str_MT5ConnectParamsControl_ChooseValidPath", resourceCulture);
      }
    }

    internal static string Str_MT5ConnectParamsControl_ExpertPort_IsInvalid
    {
      get
      {
        return ResourceManager.GetString("Str_MT5ConnectParamsControl_ExpertPort_IsInvalid", resourceCulture);
      }
    }

    internal static string Str_New_version_of_MT5_api_installed
    {
      get
      {
        return ResourceManager.GetString("Str_New_version_of_MT5_api_installed", resourceCulture);
      }
    }

    internal static string Str_Order__0__was_not_cancelled
    {
      get
      {
        return ResourceManager.GetString("Str_Order__0__was_not_cancelled", resourceCulture);
      }
    }

    internal static string Str_Order__0__was_not_modified
    {
      get
      {
        return ResourceManager.GetString("Str_Order__0__was_not_modified", resourceCulture);
      }
    }

    internal static string Str_Order_Select_Error
    {
      get
      {
        return ResourceManager.GetString("Str_Order_Select_Error", resourceCulture);
      }
    }

    internal static string Str_Order_Was_Not_Cancelled
    {
      get
      {
        return ResourceManager.GetString("Str_Order_Was_Not_Cancelled", resourceCulture);
      }
    }

    internal static string Str_Order_Was_Not_Modified
    {
      get
      {
        return ResourceManager.GetString("Str_Order_Was_Not_Modified", resourceCulture);
      }
    }

    internal static string Str_RealTimeOverflow
    {
      get
      {
        return ResourceManager.GetString("Str_RealTimeOverflow", resourceCulture);
      }
    }

    internal static string Str_SwitchTo_BrokerSpecific_Workspace
    {
      get
      {
        return ResourceManager.GetString("Str_SwitchTo_BrokerSpecific_Workspace", resourceCulture);
      }
    }

    internal static string Str_Too_many_MetnorneTix5_terminals_are_running
    {
      get
      {
        return ResourceManager.GetString("Str_Too_many_MetnorneTix5_terminals_are_running", resourceCulture);
      }
    }

    internal static string Str_Unknown_Request_Type
    {
      get
      {
        return ResourceManager.GetString("Str_Unknown_Request_Type", resourceCulture);
      }
    }

    internal static string Str_WorkspacePreview
    {
      get
      {
        return ResourceManager.GetString("Str_WorkspacePreview", resourceCulture);
      }
    }
  }
}
