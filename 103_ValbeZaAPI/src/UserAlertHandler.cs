namespace ValbeZa.API
{
    /// <summary>
    /// Base class for all custom alert handlers.
    /// </summary>
    public abstract class UserAlertHandler : AlertHandler
    {
    }
}
