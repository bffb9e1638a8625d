namespace Trading.Feed
{
    /// <summary>The base of the GF plug-in's request records; it adds nothing to them.</summary>
    internal abstract class InitializerBase
    {
    }
}
