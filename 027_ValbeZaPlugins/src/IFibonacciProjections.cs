namespace ValbeZa.Plugins
{
    /// <summary>
    /// Fibonacci projection, drawn from three anchors like the Fibonacci extension.
    /// </summary>
    public interface IFibonacciProjections : IFibonacciExtensions
    {
    }
}
