namespace ValbeZa.MetnorneTix5.Alert
{
    /// <summary>The alert service the datafeed names by its alias; it calls no member of it.</summary>
    public interface IAlertService
    {
    }
}
