namespace ValmeTor.Shared
{
    /// <summary>
    /// A unit a trade's risk is measured in, kept by name in the ValmeTor database.
    /// </summary>
    internal class RiskUnit
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
