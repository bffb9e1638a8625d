namespace ValmeTor.TradingJournal
{
    /// <summary>
    /// The journal's templates, kept by the core's template manager in the TradingJournal category.
    /// </summary>
    internal static class TemplateProvider
    {
        public static TemplateVersions Versions { get; } = new TemplateVersions();

        public static TemplateInstances ModuleInstanceManager { get; } = new TemplateInstances();
    }
}
