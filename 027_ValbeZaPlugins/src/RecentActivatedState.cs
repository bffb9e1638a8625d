namespace ValbeZa.Plugins
{
    /// <summary>
    /// Posible Values for AlertCondition State in AlroniaScript
    /// </summary>
    public enum RecentActivatedState
    {
        /// <summary>
        /// Bar  of hitting target indicator-value is the most recent bar (current bar)
        /// </summary>
        Activated,

        /// <summary>
        /// Bar  of hitting target indicator-value is not the most recent bar (current bar)
        /// </summary>
        Past,

        /// <summary>
        /// indicator-value will never hit target value
        /// </summary>
        NotActivated
    }
}
