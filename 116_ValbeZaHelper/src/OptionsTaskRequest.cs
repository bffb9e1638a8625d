namespace ValbeZa.Helper
{
    /// <summary>
    /// The base of a datafeed's option-contract requests (the option parameters of an underlying,
    /// an option's contract); each request adds what it carries.
    /// </summary>
    public abstract class OptionsTaskRequest
    {
    }
}
