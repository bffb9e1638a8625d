using ValbeZa.API;
using ValbeZa.Plugins;
using System;

namespace Callbacks
{
   /// <summary>
   /// Turns connection alerts from the service into readable text.
   /// </summary>
   internal sealed  class AlertCallbackHandler : com.omnesys.rapi.AdmCallbacks
   {
      public AlertCallbackHandler(ValbeZa.Rithmic.RAPIPlus.RithmicDatafeed datafeed)
      {
      }

      /// <summary>
      /// Alerts delivered here are ignored.
      /// </summary>
      public override void Alert(com.omnesys.rapi.AlertInfo alert)
      {
      }

      /// <summary>
      /// Never throws: any failure, such as a null UserMsg, becomes an error string instead.
      /// </summary>
      public static string FormatAlert(com.omnesys.rapi.AlertInfo a)
      {
         try
         {
            string userMsg = "unknown";
            // The first user message names the destination; the "unknown" text is used when the
            // list is empty.
            if(a.UserMsg.Length != 0)
            {
               userMsg = a.UserMsg[0];
               if(userMsg == "#unknown_dest#")
                  userMsg = "unknown destination";
            }

            // Known alert codes map to specific texts, and every other code gets the generic
            // connection message with its raw fields.
            switch(a.AlertType)
            {
               case 1001:
                  return $"Connection to [{userMsg}] failed! Type: {a.AlertType} InfoType: {a.InfoType} AlertCode: {a.AlertCode} Level: {a.Level}";

               case 1003:
                  return $"Connection to [{userMsg}] was lost! Type: {a.AlertType} InfoType: {a.InfoType} AlertCode: {a.AlertCode} Level: {a.Level}";

               case 1002:
                  return $"Connection to [{userMsg}] failed because your weekend password has expired. Type: {a.AlertType} InfoType: {a.InfoType} AlertCode: {a.AlertCode} Level: {a.Level}";

               case 2006:
                  return $"Connection to [{userMsg}] received a disconnection error. Type: {a.AlertType} InfoType: {a.InfoType} AlertCode: {a.AlertCode} Level: {a.Level}";

               // This message carries no destination.
               case 2009:
                  return $"There was a regulatory error. Type: {a.AlertType} InfoType: {a.InfoType} AlertCode: {a.AlertCode} Level: {a.Level}";

               default:
                  return $"A Connection alert occurred. Destination: [{userMsg}] Type: {a.AlertType} InfoType: {a.InfoType} AlertCode: {a.AlertCode} Level: {a.Level}";
            }
         }
         catch(Exception ex)
         {
            return "EXCEPTION IN GetConnectionMsg! Message: " + ex.Message;
         }
      }
   }
}
