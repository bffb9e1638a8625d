namespace ValbeZa.FinancialCalendars
{
    /// <summary>
    /// The calendars plug-in as the core finds it among its plug-ins.
    /// </summary>
    public interface IFinancialCalendars
    {
    }
}
