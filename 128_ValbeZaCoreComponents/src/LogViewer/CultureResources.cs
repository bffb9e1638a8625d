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

        public static string GetSrStringMessageBoxTitle()
        {
            return Localizer.GetStringByCulture(Constants.ConfiguratiLogSr);
        }
    }
}
