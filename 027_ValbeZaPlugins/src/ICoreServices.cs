namespace ValbeZa.Plugins
{
    /// <summary>
    /// Services the core holds by type: GetService returns the one installed (or null); InstallService creates the
    /// implementation the loaded assemblies hold when none is installed yet.
    /// </summary>
    public interface ICoreServices
    {
        T GetService<T>() where T : class;
        T InstallService<T>() where T : class;
    }
}
