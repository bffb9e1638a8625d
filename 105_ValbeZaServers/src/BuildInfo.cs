namespace ValbeZa.Servers
{
    /// <summary>
    /// The revision of this build, which the instrument service compares against its own.
    /// </summary>
    public static class BuildInfo
    {
        public static readonly int revision = typeof(BuildInfo).Assembly.GetName().Version.Revision;
    }
}
