namespace ValbeZa.LMAX
{
    /// <summary>How the client library's session reaches the exchange.</summary>
    public enum SessionTransport { Http, Tcp }
}
