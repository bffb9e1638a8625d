namespace ValbeZa.Helper.Factory
{
    public static class IndicatorHelper
    {
        public static class CheckBoxStates
        {
            /// <summary>
            /// Display texts of an alert's state.
            /// </summary>
            public static class States
            {
                public const string ENABLE = "Enabled";
                public const string DISABLE = "Disabled";
                public const string TRIGGERED = "Triggered";
            }
        }
    }
}
