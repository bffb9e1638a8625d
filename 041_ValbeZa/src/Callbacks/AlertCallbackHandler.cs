/*
 * Turns an alert from the RAPI admin callbacks into a readable log line. The handler overrides
 * Alert with an empty body and ignores the datafeed passed to its constructor, so the static
 * FormatAlert carries the logic. FormatAlert picks a sentence by alert type and always appends the
 * type, info type, alert code and level.
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using System;

namespace Callbacks
{
   internal sealed  class AlertCallbackHandler : com.omnesys.rapi.AdmCallbacks
   {
      public AlertCallbackHandler(ValbeZa.Rithmic.RAPIPlus.RithmicDatafeed datafeed)
      {
      }

      public override void Alert(com.omnesys.rapi.AlertInfo alert)
      {
      }

      public static string FormatAlert(com.omnesys.rapi.AlertInfo alertInfo)
      {
         try
         {
            // Falls back to "unknown" when the alert carries no user message; only the first
            // UserMsg entry is used as the destination name.
            string userMsg = "unknown";
            if(alertInfo.UserMsg.Length != 0)
            {
               userMsg = alertInfo.UserMsg[0];
               // The "#unknown_dest#" placeholder is replaced with readable text before it is
               // embedded in the message.
               if(userMsg == "#unknown_dest#")
                  userMsg = "unknown destination";
            }

            // Types 1001 and 1003 report a failed or lost connection and 1002 an expired weekend
            // password. Type 2006 reports a disconnection error and 2009 a regulatory error. Any
            // other type gets the generic message, which still names the destination.
            switch(alertInfo.AlertType)
            {
               case 1001:
                  return $"Connection to [{userMsg}] failed! Type: {alertInfo.AlertType} InfoType: {alertInfo.InfoType} AlertCode: {alertInfo.AlertCode} Level: {alertInfo.Level}";

               case 1003:
                  return $"Connection to [{userMsg}] was lost! Type: {alertInfo.AlertType} InfoType: {alertInfo.InfoType} AlertCode: {alertInfo.AlertCode} Level: {alertInfo.Level}";

               case 1002:
                  return $"Connection to [{userMsg}] failed because your weekend password has expired. Type: {alertInfo.AlertType} InfoType: {alertInfo.InfoType} AlertCode: {alertInfo.AlertCode} Level: {alertInfo.Level}";

               case 2006:
                  return $"Connection to [{userMsg}] received a disconnection error. Type: {alertInfo.AlertType} InfoType: {alertInfo.InfoType} AlertCode: {alertInfo.AlertCode} Level: {alertInfo.Level}";

               case 2009:
                  return $"There was a regulatory error. Type: {alertInfo.AlertType} InfoType: {alertInfo.InfoType} AlertCode: {alertInfo.AlertCode} Level: {alertInfo.Level}";

               default:
                  return $"A Connection alert occurred. Destination: [{userMsg}] Type: {alertInfo.AlertType} InfoType: {alertInfo.InfoType} AlertCode: {alertInfo.AlertCode} Level: {alertInfo.Level}";
            }
         }
         catch(Exception ex)
         {
            // Any exception while reading the alert, such as a null UserMsg array, is turned into
            // an error string instead of propagating, so callers always receive a string.
            return "EXCEPTION IN GetConnectionMsg! Message: " + ex.Message;
         }
      }
   }
}
