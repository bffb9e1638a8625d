using System;

namespace ValbeZa.CoreComponents.LogViewer
{
    /// <summary>
    /// Texts of the log viewer's grid and dialogs.
    /// </summary>
    internal static class CultureResources
    {
        public static string GetEnumString(Enum value)
        {
            return value.ToString();
        }

        public static string GetConfDeleteLogMessages()
        {
            return Localizer.GetStringByCulture(Constants.ConfirmCleanUpSr);
        }

        public static string GetSrStringAdd()
        {
            return Properties.Resources.Str_TradeChangeAction_New;
        }

        public static string GetSrStringChange()
        {
            return Properties.Resources.Str_TradeChangeAction_Changed;
        }

        public static string GetSrStringRemove()
        {
            return Properties.Resources.Str_TradeChangeAction_Closed;
        }

        public static string GetSrStringMessageBoxTitle()
        {
            return Localizer.GetStringByCulture(Constants.ConfiguratiLogSr);
        }
    }
}
