namespace ValbeZa.License.Licensing
{
    /// <summary>
    /// A pending request for the PIN that confirms the licence's e-mail address.
    /// </summary>
    internal sealed class PinRequest
    {
    }
}
